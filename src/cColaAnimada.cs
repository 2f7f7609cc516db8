/*
 * An animated tail sprite with 15 frames that is kept beside a main position and mirrored with it.
 * The caller passes the owner's position and facing to Update each tick. The sprite is placed 75
 * units to the side and 20 units along Y, then the animation advances.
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
    public class cColaAnimada : cPlano3DAnimado
    {
        cBaseExtendida dBaseExtendida;

        public cColaAnimada(cBaseExtendida dBaseExtendida, float pSca, string textureName)
            : base(dBaseExtendida, textureName, cFondo.POSICIONATOMARPORCULO2D, 128*Vector2.One, 15, true)
        {
            this.NombreEspecial = "ColaAnimada";

            this.dBaseExtendida = dBaseExtendida;

            // Starts on a random frame so several tails do not animate in step.
            this.SetAleatFrame();
            
        }

        /// <summary>
        /// Replaces the texture set by name; the new base name must also have 15 frames.
        /// </summary>
        public string Prefijo
        {
            set
            {
                this.SetBaseTextureName(value, 15);
            }
        }

        public void Update(Vector2 mainPos, bool espejo)
        {
            this.Espejo = espejo;
            if (espejo)
            {
                // Mirrored tails go on the opposite side; with mainPos (0,0) the tail lands at
                // (-75,20) instead of (75,20).
                this.Position2D = mainPos - 75*Vector2.UnitX + 20*Vector2.UnitY;
                
            }
            else
            {
                this.Position2D = mainPos + 75*Vector2.UnitX + 20*Vector2.UnitY;
            }

            base.Update(24);
        }
    }
}
