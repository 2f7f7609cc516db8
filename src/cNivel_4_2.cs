/*
 * Level that behaves exactly as the generic level, because its update and draw extensions are
 * empty overrides.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cNivel_4_2 : cNivelPlugemonGenerico
    {
        public cNivel_4_2(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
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
