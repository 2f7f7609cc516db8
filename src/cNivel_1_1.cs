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
    /// Level 1-1 adds nothing to the generic level; every hook below is empty.
    /// </summary>
    public class cNivel_1_1 : cNivelPlugemonGenerico // por si méteis sonidos especiales ese día.
    {
        public cNivel_1_1(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }
        /// <summary>
        /// No extra assets are loaded for this level.
        /// </summary>
        protected override void LoadContents()
        {
        }
        public override void UpdateExtended()
        {
            //este nivel no tiene estrellas quitadas ni obstáculos
        }
        public override void DrawExtended()
        {
        }
    }
}
