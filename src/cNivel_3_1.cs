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
    /// Level 3-1 has no level-specific content, update or drawing; all behaviour comes from the
    /// generic level.
    /// </summary>
    public class cNivel_3_1 : cNivelPlugemonGenerico // por si méteis sonidos especiales ese día.
    {
        public cNivel_3_1(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }
        /// <summary>
        /// Empty on purpose: no extra assets for this level.
        /// </summary>
        protected override void LoadContents()
        {
        }
        public override void UpdateExtended()
        {
            //este nivel no tiene estrellas quitadas u obstáculos
        }
        public override void DrawExtended()
        {
        }
    }
}
