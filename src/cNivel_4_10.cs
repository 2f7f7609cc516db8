//
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
//



namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A level with empty UpdateExtended and DrawExtended, so it adds no per-frame behaviour.
    /// Unlike cNivel_3_1, it does not override LoadContents, leaving the base class's loading in
    /// place.
    /// </summary>
    public class cNivel_4_10 : cNivelPlugemonGenerico // por si méteis sonidos especiales ese día.
    {
        public cNivel_4_10(cBaseExtendida dBaseExtendida)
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
