/*
 * Level that adds nothing to the generic level: content loading, the per-frame update extension
 * and the draw extension are all empty overrides.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cNivel_1_2 : cNivelPlugemonGenerico
    {
        public cNivel_1_2(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        protected override void LoadContents()
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }
}
