/*
 * A three-language description for an achievement whose TestComprobacion is empty, so this class
 * never activates it by itself. Indefinido keeps the base Descripcion, and both draw hooks add
 * nothing.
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

    public class cLogro8 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;

        public cLogro8(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.Indefinido:
                    break;
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Pick 3 stars in one movement";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Coge 3 Plugemons en un solo movimiento";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Atrappe 3 etoiles d'un seul mouvement";
                    break;
            }
        }
        protected override void TestComprobacion()
        {
        }

        public override void DrawObtencionExtended()
        {
        }
        public override void DrawDescripcionExtended()
        {
        }

    }
}
