/*
 * An achievement that sets its description from the language reported by cPrefijo. It activates
 * when no level in ListaMundosTotal[1] has a TimeRecord above 60 * 100. Indefinido leaves
 * Descripcion as the base class set it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SistemaFenlerexNamespace
{
    //se tiene que predefinir en el español

    public class cLogro10 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;

        public cLogro10(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.Indefinido:
                    break;
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Finish world 2 in one minute max";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Termina mundo 2 con 1 minuto por nivel maximo";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Fini le monde 2 avec un max de 1 min par niveau";
                    break;
            }
        }
        /// <summary>
        /// Every level is checked without stopping early: a record of exactly 6000 passes and 6001
        /// fails. An empty level list leaves minuto true and activates the achievement.
        /// </summary>
        protected override void TestComprobacion()
        {
            bool minuto = true;
            // Index 1 is the second entry of ListaMundosTotal.
            for (int i = 0; i < dBaseExtendida.ListaMundosTotal[1].ListaNiveles.Count; i++)
            {
                if (dBaseExtendida.ListaMundosTotal[1].ListaNiveles[i].TimeRecord > 60 * 100)
                {
                    minuto = false;
                }
            }
            //si ha salido true, lo activo
            if (minuto)
            {
                Activar(true);
            }
        }

        public override void DrawObtencionExtended()
        {
        }
        public override void DrawDescripcionExtended()
        {
        }

    }
}
