/*
 * An achievement with a three-language description that activates once the shared count
 * NumPlugemonCapturadosDesdeElPrincipio reaches 900. Indefinido keeps the base Descripcion, and
 * both draw hooks add nothing.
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

    public class cLogro7 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;

        public cLogro7(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.Indefinido:
                    break;
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Pick more than 900 stars";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Coge mas de 900 Plugemons";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Atrappe plus de 900 etoiles";
                    break;
            }
        }
        protected override void TestComprobacion()
        {
            // The test is >= 900, so a count of exactly 900 already activates it; Activar is
            // called again on every check that passes.
            if (dBaseExtendida.NumPlugemonCapturadosDesdeElPrincipio >= 900)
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
