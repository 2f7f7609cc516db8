/*
 * Defines an achievement for finishing world 2 with every medal. It only sets its description text
 * from the current language.
 */
namespace SistemaFenlerexNamespace
{
    public class cLogro15 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro15(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // The language is read once at construction, so later language changes do not update
            // the text.
            switch (cPrefijo.GetTipoIdioma())
            {
                // Languages outside these three leave the description unset.
                case cPrefijo.cTipoIdioma.ingles:
                    this.Descripcion = "Finish world 2 with all medals";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    this.Descripcion = "Termina mundo 2 con todas las medallas";
                    break;

                case cPrefijo.cTipoIdioma.frances:
                    this.Descripcion = "Fini le monde 2 avec toutes les medailles";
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
