/*
 * Achievement whose constructor sets Descripcion in English, Spanish or French from
 * cPrefijo.GetTipoIdioma, leaving it untouched for any other language. Its check and both drawing
 * hooks are empty, so it adds no test or drawing of its own.
 */
namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Summary description for cLogro14.
    /// </summary>
    public class cLogro14 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro14(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida; 
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Finish world 1 with all medals";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Termina mundo 1 con todas las medallas";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Fini le monde 1 avec toutes les medailles";
                    break;
            } // switch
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
