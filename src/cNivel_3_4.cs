/*
 * A level whose update and draw hooks are empty overrides, so it runs only the generic level's
 * behaviour.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace SistemaFenlerexNamespace
{
    public class cNivel_3_4 : cNivelPlugemonGenerico
    {
        public cNivel_3_4(cBaseExtendida dBaseExtendida)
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
