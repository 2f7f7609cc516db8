/*
 * Declares a level that adds nothing to its generic base: the load, update and draw overrides are
 * empty.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cNivel_1_10 : cNivelPlugemonGenerico
    {
        public cNivel_1_10(cBaseExtendida dBaseExtendida)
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
