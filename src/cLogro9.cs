/*
 * Achievement that unlocks when every level of world index 0 has a TimeRecord of at most 60 × 100.
 * Its description is set for English, Spanish and French; other languages keep the base default.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cLogro9 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro9(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    this.Descripcion = "Finish world 1 in one minute max";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    this.Descripcion = "Termina mundo 1 con 1 minuto por nivel maximo";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    this.Descripcion = "Fini le monde 1 avec un max de 1 min par niveau";
                    break;
            }
        }

        protected override void TestComprobacion()
        {
            bool todoOk = true;
            for (int i = 0; i < this.dBaseExtendida.ListaMundosTotal[0].ListaNiveles.Count; i++)
            {
                // A time exactly equal to 6000 still passes; only a larger value fails.
                if (this.dBaseExtendida.ListaMundosTotal[0].ListaNiveles[i].TimeRecord > 60 * 100)
                {
                    todoOk = false;
                }
            }

            if (todoOk)
            {
                this.Activar(true);
            }
        }

        /// <summary>
        /// No extra drawing beyond the base.
        /// </summary>
        public override void DrawObtencionExtended()
        {
        }

        public override void DrawDescripcionExtended()
        {
        }
    }
}
