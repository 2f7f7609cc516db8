/*
 * An achievement tied to total plugemon captures. The constructor picks a description by language,
 * and TestComprobacion activates it once NumPlugemonCapturadosDesdeElPrincipio reaches 200.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cLogro5 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;
        public cLogro5(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Any language outside these three cases leaves Descripcion as the base class set it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Pick more than 200 stars";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Coge mas de 200 Plugemons";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Atrappe plus de 200 etoiles";
                    break;
            }
        }

        protected override void TestComprobacion()
        {
            // The comparison is inclusive, so exactly 200 captures unlocks it.
            if (dBaseExtendida.NumPlugemonCapturadosDesdeElPrincipio >= 200)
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
