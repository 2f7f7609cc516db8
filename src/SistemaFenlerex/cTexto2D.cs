using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Text drawn with the default SpriteFont in the same 1024x768 layout as cFondo (Y up from the
    /// top edge); Position2D is the corner or centre named by relativeTo.
    /// </summary>
    public class cTexto2D
    {
        private static SpriteFont fuentePorDefecto;

        protected cBase dBase;
        private float fading = 1f;
        private float maxFading = 1f;

        /// <summary>The text shown.</summary>
        public string Texto = "";
        /// <summary>Where the text sits, in layout pixels.</summary>
        public Vector2 Position2D = Vector2.Zero;
        /// <summary>Line height in layout pixels.</summary>
        public float Size = 32;
        /// <summary>Which corner (or the centre) of the text Position2D gives.</summary>
        public cRelative relativeTo = cRelative.TopLeft;
        /// <summary>Colour of the text.</summary>
        public Color Color = Color.White;

        /// <summary>Creates an empty text; the font loads on the first draw.</summary>
        public cTexto2D(cBase dBase)
        {
            this.dBase = dBase;
        }

        /// <summary>Opacity, kept between 0 and MaxFading.</summary>
        public float Fading
        {
            get { return fading; }
            set { fading = MathHelper.Clamp(value, 0, maxFading); }
        }

        /// <summary>Upper bound of Fading; applied on the next Fading set.</summary>
        public float MaxFading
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

        /// <summary>Draws the text stretched like the 2D layout.</summary>
        public void Draw()
        {
            if (Fading <= 0 || string.IsNullOrEmpty(Texto)) return;
            if (fuentePorDefecto == null)
            {
                fuentePorDefecto = dBase.Game.Content.Load<SpriteFont>("Fuentes/fuentePorDefecto");
            }
            PresentationParameters pp = dBase.Game.GraphicsDevice.PresentationParameters;
            Vector2 r = new Vector2(pp.BackBufferWidth / 1024f, pp.BackBufferHeight / 768f);
            Vector2 escala = r * (Size / fuentePorDefecto.LineSpacing);
            Vector2 medida = fuentePorDefecto.MeasureString(Texto);
            Vector2 origen = Vector2.Zero;
            switch (relativeTo)
            {
                case cRelative.TopRight: origen = new Vector2(medida.X, 0); break;
                case cRelative.BottomLeft: origen = new Vector2(0, medida.Y); break;
                case cRelative.BottomRight: origen = medida; break;
                case cRelative.Center: origen = medida / 2; break;
            }
            dBase.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            dBase.SpriteBatch.DrawString(fuentePorDefecto, Texto, new Vector2(Position2D.X, -Position2D.Y) * r,
                                         Color * Fading, 0f, origen, escala, SpriteEffects.None, 0f);
            dBase.SpriteBatch.End();
        }
    }
}
