/*
 * Level that behaves exactly as the generic level, because its update and draw extensions are
 * empty overrides.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cNivel_6_1 : cNivelPlugemonGenerico
    {
        public cNivel_6_1(cBaseExtendida dBaseExtendida)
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
