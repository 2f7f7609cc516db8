/*
 * Hidden achievement, with oculto set to true, that only sets its description by language; the
 * drawing and check hooks are empty.
 */
namespace SistemaFenlerexNamespace
{
    using Microsoft.Xna.Framework;

    public class cLogro28 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro28(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            base.oculto = true;
            // Only Spanish and French set a text here; for any other language Descripcion stays as
            // the base constructor left it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.espanol:
                {
                    base.Descripcion = "PathFinder : Pasarse un nivel con mas de 160 movimientos";
                    break;
                }
                case cPrefijo.cTipoIdioma.frances:
                {
                    base.Descripcion = "PathFinder : Passe un monde apres plus de 160 mouvements";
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
