/*
 * Sets up a hidden achievement (oculto) whose description depends on the language returned by
 * cPrefijo.GetTipoIdioma. Its check and drawing overrides have empty bodies.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cLogro30 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;
        public cLogro30(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            oculto = true;
            // A language outside the three listed cases leaves Descripcion as the base class set
            // it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Placeholder";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Placeholder";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Placeholder";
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
