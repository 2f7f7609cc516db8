/*
 * Achievement that only sets its description in the current language; the drawing and checking
 * hooks are left empty.
 */
namespace SistemaFenlerexNamespace
{
    using Microsoft.Xna.Framework;

    public class cLogro17 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro17(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Spanish, English and French each get a text; any other value leaves Descripcion as
            // the base constructor set it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.espanol:
                {
                    base.Descripcion = "Termina mundo 4 con todas las medallas";
                    break;
                }
                case cPrefijo.cTipoIdioma.ingles:
                {
                    base.Descripcion = "Finish world 4 with all medals";
                    break;
                }
                case cPrefijo.cTipoIdioma.frances:
                {
                    base.Descripcion = "Fini le monde 4 avec toutes les medailles";
                    break;
                }
            }
        }

        /// <summary>
        /// Empty overrides: the class adds no extra drawing and no check of its own.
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
