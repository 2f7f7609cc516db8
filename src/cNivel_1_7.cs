/*
 * Level type with no behavior of its own: the constructor only passes dBaseExtendida to
 * cNivelPlugemonGenerico, and the draw, update and content-loading overrides are empty.
 */
namespace SistemaFenlerexNamespace
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;

    public class cNivel_1_7 : cNivelPlugemonGenerico
    {
        public cNivel_1_7(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
        }

        public override void DrawExtended()
        {
        }

        protected override void LoadContents()
        {
        }

        public override void UpdateExtended()
        {
        }
    }
}
