/*
 * A level that adds nothing to the generic level: it empties the content loading, update and draw
 * hooks, so it loads no extra content and all behaviour comes from the base class.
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
    public class cNivel_1_4 : cNivelPlugemonGenerico
    {
        public cNivel_1_4(cBaseExtendida dBaseExtendida)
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
