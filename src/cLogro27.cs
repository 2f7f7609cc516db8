/*
 * Hidden achievement, with oculto set to true, that only sets its description by language; the
 * drawing and check hooks are empty.
 */
namespace SistemaFenlerexNamespace
{
    using Microsoft.Xna.Framework;

    public class cLogro27 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro27(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            base.oculto = true;
            // Only Spanish and French set a text here; for any other language Descripcion stays as
            // the base constructor left it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.espanol:
                {
                    base.Descripcion = "Estratega : Pasarse un nivel en mas de 20 min";
                    break;
                }
                case cPrefijo.cTipoIdioma.frances:
                {
                    base.Descripcion = "Stratege : Passe un monde au bout de plus de 20 minutes";
                    break;
                }
            }
        }

        /// <summary>
        /// No extra drawing or checking happens in this class.
        /// </summary>
        public override void DrawDescripcionExtended()
        {
        }

        public override void DrawObtencionExtended()
        {
        }

        protected override void TestComprobacion()
        {
        }
    }
}
