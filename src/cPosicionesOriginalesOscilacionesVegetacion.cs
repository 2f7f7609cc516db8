/*
 * Plain data holder with four public 3D positions and a four-vertex array. It has no behaviour of
 * its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace SistemaFenlerexNamespace
{
    public class cPosicionesOriginalesOscilacionesVegetacion
    {
        public Vector3 pos0;
        public Vector3 pos1;
        public Vector3 pos2;
        public Vector3 pos3;

        /// <summary>
        /// Allocated with each instance, so it is never null, and its four vertices start zeroed.
        /// </summary>
        public VertexPositionNormalTexture[] vert = new VertexPositionNormalTexture[4];
    }
}
