using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// 2D sprite drawn with the engine's SpriteBatch. Positions are the centre of the sprite in a
    /// 1024x768 layout whose Y goes up from the top edge (the screen centre is (512, -384)); sizes are
    /// in layout pixels. The layout is stretched to the back buffer unless fixedResolution.
    /// </summary>
    public class cFondo
    {
        /// <summary>Off-screen spot where unused sprites and planes are parked.</summary>
        public static readonly Vector2 POSICIONATOMARPORCULO2D = new Vector2(999999f, 999999f);

        protected cBase dBase;
        protected Texture2D texture;

        /// <summary>When true the layout pixels are back-buffer pixels (no stretching).</summary>
        public bool fixedResolution = false;
        /// <summary>Colour the texture is multiplied by.</summary>
        public Vector3 DiffuseColor = Vector3.One;
        /// <summary>Rotation in radians about the sprite's centre.</summary>
        public float Rotation2D = 0f;
        /// <summary>Flips the texture horizontally.</summary>
        public bool Mirror = false;
        /// <summary>Centre in layout pixels.</summary>
        public Vector2 Position2D;
        /// <summary>Size in layout pixels.</summary>
        public Vector2 Scale2D;

        private cPrefijo.cTipoPrefijo tipoPrefijo;
        private string textureName;
        private float fading = 1f;
        private float maxFading = 1f;

        /// <summary>Creates a sprite; the texture follows the lookup rule of TextureName.</summary>
        public cFondo(cBase dBase, string textureName, Vector2 pos, Vector2 sca, cPrefijo.cTipoPrefijo tipoPrefijo = cPrefijo.cTipoPrefijo.SinPrefijos)
        {
            this.dBase = dBase;
            this.tipoPrefijo = tipoPrefijo;
            this.Position2D = pos;
            this.Scale2D = sca;
            this.TextureName = textureName;
        }

        /// <summary>
        /// The dictionary name of the texture shown. Setting it looks up name + the suffix of the
        /// prefix type, then the bare name, then name + GetSufixAuto().
        /// </summary>
        public string TextureName
        {
            get { return textureName; }
            set { this.BuscarTextura(value, false); }
        }

        /// <summary>Sets the texture by its full name (falling back to the TextureName rule).</summary>
        public string TextureNameWithManualSufix
        {
            set { this.BuscarTextura(value, true); }
        }

        private void BuscarTextura(string name, bool manual)
        {
            string[] nombres = manual
                ? new string[] { name, name + cPrefijo.GetSufix(tipoPrefijo), name + cPrefijo.GetSufixAuto() }
                : new string[] { name + cPrefijo.GetSufix(tipoPrefijo), name, name + cPrefijo.GetSufixAuto() };
            foreach (string n in nombres)
            {
                if (dBase.ExisteTextura(n))
                {
                    textureName = n;
                    texture = dBase.GetTexture(n);
                    return;
                }
            }
            // Not loaded yet: Draw asks the dictionary again and reports a missing name.
            textureName = name;
            texture = null;
        }

        /// <summary>Shows the given texture (a render target or a video frame) instead of the named one.</summary>
        public void ForceTextureForVideo(Texture2D t)
        {
            texture = t;
        }

        /// <summary>X of Position2D.</summary>
        public float Position2DX
        {
            get { return Position2D.X; }
            set { Position2D.X = value; }
        }

        /// <summary>Opacity, kept between 0 and MaxFading.</summary>
        public virtual float Fading
        {
            get { return fading; }
            set { fading = MathHelper.Clamp(value, 0, maxFading); }
        }

        /// <summary>Upper bound of Fading; applied on the next Fading set.</summary>
        public virtual float MaxFading
        {
            get { return maxFading; }
            set { maxFading = value; }
        }

        /// <summary>Raises Fading by f per second.</summary>
        public void IncrementarFading(float f)
        {
            Fading += f * dBase.LastMilliseconds / 1000f;
        }

        /// <summary>Lowers Fading by f per second.</summary>
        public void DecrementarFading(float f)
        {
            Fading -= f * dBase.LastMilliseconds / 1000f;
        }

        /// <summary>True when the sprite is visible and has a texture.</summary>
        protected bool dibujarEsteFrame
        {
            get
            {
                if (texture == null || texture.IsDisposed)
                {
                    this.BuscarTextura(textureName, true);
                    if (texture == null) texture = dBase.GetTexture(textureName);
                }
                return fading > 0;
            }
        }

        /// <summary>Where the sprite's centre and size fall on the back buffer.</summary>
        protected Rectangle destinationRect
        {
            get
            {
                Vector2 r = Vector2.One;
                if (!fixedResolution)
                {
                    PresentationParameters pp = dBase.Game.GraphicsDevice.PresentationParameters;
                    r = new Vector2(pp.BackBufferWidth / 1024f, pp.BackBufferHeight / 768f);
                }
                return new Rectangle((int)(Position2D.X * r.X), (int)(-Position2D.Y * r.Y),
                                     (int)(Scale2D.X * r.X + 0.5f), (int)(Scale2D.Y * r.Y + 0.5f));
            }
        }

        /// <summary>DiffuseColor with Fading as premultiplied alpha.</summary>
        protected Color color
        {
            get { return new Color(DiffuseColor) * fading; }
        }

        /// <summary>Centre of the texture, the pivot of the rotation.</summary>
        protected Vector2 origin
        {
            get { return new Vector2(texture.Width / 2f, texture.Height / 2f); }
        }

        /// <summary>Draws the sprite.</summary>
        public virtual void Draw()
        {
            if (dibujarEsteFrame)
            {
                dBase.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
                dBase.SpriteBatch.Draw(texture, destinationRect, null, color, Rotation2D, origin,
                                       Mirror ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0f);
                dBase.SpriteBatch.End();
            }
        }
    }
}
