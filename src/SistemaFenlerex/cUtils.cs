using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Texture helpers of the engine (reached as dBase.Utils).
    /// </summary>
    public class cUtils
    {
        private cBase dBase;

        /// <summary>Creates the helpers for the engine dBase.</summary>
        public cUtils(cBase dBase)
        {
            this.dBase = dBase;
        }

        /// <summary>A new texture of the same size with every colour channel inverted; alpha is kept.</summary>
        public Texture2D GenerateTotalInverseTexture2D(Texture2D origen)
        {
            Color[] datos = new Color[origen.Width * origen.Height];
            origen.GetData(datos);
            for (int i = 0; i < datos.Length; i++)
            {
                Color c = datos[i];
                datos[i] = new Color((byte)(255 - c.R), (byte)(255 - c.G), (byte)(255 - c.B), c.A);
            }
            Texture2D inversa = new Texture2D(origen.GraphicsDevice, origen.Width, origen.Height);
            inversa.SetData(datos);
            return inversa;
        }
    }
}
