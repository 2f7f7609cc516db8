/*
 * Level type with no behavior of its own: the constructor only passes dBaseExtendida to
 * cNivelPlugemonGenerico, and both hooks are empty.
 */
namespace SistemaFenlerexNamespace
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;

    public class cNivel_6_6 : cNivelPlugemonGenerico
    {
        public cNivel_6_6(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
        }

        public override void DrawExtended()
        {
        }

        public override void UpdateExtended()
        {
        }
    }
}
