/*
 * Draws a cFondo sprite in world space rather than screen space: all instances share one
 * BasicEffect, and Draw loads it with a world matrix built from MainPosition and the current
 * camera's view and projection, then runs a SpriteBatch pass through it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cFondoConCustomDraw2DParaLucesDeColores : cFondo
    {
        /// <summary>
        /// Shared by all instances and created only by the first constructor call, so Draw sets
        /// every property it needs before each use.
        /// </summary>
        private static BasicEffect basicEffect;
        /// <summary>
        /// World-space translation used by Draw; the constructor's pos argument is not used for
        /// placement, because the base receives Vector2.Zero.
        /// </summary>
        private Vector3 mainPosition = Vector3.Zero;

        //--------------------------------------------------------------
        public cFondoConCustomDraw2DParaLucesDeColores(cBase dBase, string textureName, Vector2 pos, Vector2 sca, cPrefijo.cTipoPrefijo tipoPrefijo)
            : base(dBase, textureName, Vector2.Zero, sca, tipoPrefijo)
        {
            if (basicEffect == null)
            {
                basicEffect = new BasicEffect(dBase.Game.GraphicsDevice);
                basicEffect.TextureEnabled = true;
                basicEffect.VertexColorEnabled = false;
            }
        }

        //--------------------------------------------------------------
        public Vector3 MainPosition
        {
            get{ return mainPosition;}
            set { mainPosition = value; }
        }

        //--------------------------------------------------------------
        public override void Draw()
        {
            if (dibujarEsteFrame)
            {
                // The negative Y scale flips the sprite batch's Y-down coordinates, and the height
                // is stretched by 1.33 before the move to mainPosition.
                basicEffect.World = Matrix.CreateScale(1, -1.33f, 1) * Matrix.CreateTranslation(mainPosition);
                basicEffect.View = dBase.ActualDrawingCamera.ViewMatrix;
                basicEffect.Projection = dBase.ActualDrawingCamera.ProjectionMatrix;
                basicEffect.DiffuseColor = DiffuseColor;
                basicEffect.Alpha = Fading;

                // Passing basicEffect replaces SpriteBatch's default screen projection with the
                // camera matrices set above, and Immediate mode applies them at once.
                dBase.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, null, null, basicEffect);

                if (Mirror)
                {
                    dBase.SpriteBatch.Draw( texture, destinationRect, null, color, Rotation2D, origin, SpriteEffects.FlipHorizontally, 0.0f );
                }
                else
                {
                    dBase.SpriteBatch.Draw( texture, destinationRect, null, color, Rotation2D, origin, SpriteEffects.None, 0.0f );
                }

                dBase.SpriteBatch.End();                
            }
        }

    }
}
