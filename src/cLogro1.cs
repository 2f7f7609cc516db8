/*
 * Defines an achievement that only sets a localized description. Its check and both extended draw
 * hooks are empty.
 */
using System;

namespace SistemaFenlerexNamespace
{
    public class cLogro1 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro1(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // A language outside these two cases keeps the base description.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles: this.Descripcion = " Challenges Locked until Version 1.3"; break;
                case cPrefijo.cTipoIdioma.espanol: this.Descripcion = " Logros bloqueados hasta la version 1.3"; break;
            }
        }

        /// <summary>
        /// No condition is tested here, so this override never marks the achievement as obtained.
        /// </summary>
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
