/*
 * Defines a hidden achievement whose own check is empty, so its test never activates it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cLogro23 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro23(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // Marks the achievement as hidden.
            this.oculto = true;

            // Only two languages set a description; any other language keeps the base default.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.espanol:
                    this.Descripcion = "Super patoso: completa un nivel con mas 3 reinicios";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    this.Descripcion = "Super maladroit: Passe un niveau apres l'avoir recommencer 3 fois.";
                    break;
            }
        }

        /// <summary>
        /// Empty: the periodic test never activates this achievement.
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
