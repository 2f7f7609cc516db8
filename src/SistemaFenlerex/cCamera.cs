using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A perspective camera (45 degrees) at Position looking at LookAt with Y up.
    /// </summary>
    public class cCamera
    {
        protected cBase dBase;
        public string Name;
        public Vector3 Position = new Vector3(0f, 0f, 1000f);
        public Vector3 LookAt = Vector3.Zero;
        public float NearPlaneDistance = 1f;
        public float FarPlaneDistance = 10000f;
        /// <summary>
        /// True takes the aspect from the back buffer; false keeps the 4:3 of the 1024x768 layout.
        /// </summary>
        public bool FixedResolution = true;

        public cCamera(cBase dBase, string name)
        {
            this.dBase = dBase;
            this.Name = name;
        }

        public Matrix ViewMatrix
        {
            get { return Matrix.CreateLookAt(this.Position, this.LookAt, Vector3.Up); }
        }

        public Matrix ProjectionMatrix
        {
            get
            {
                PresentationParameters pp = this.dBase.Game.GraphicsDevice.PresentationParameters;
                float aspecto = this.FixedResolution ? (float)pp.BackBufferWidth / pp.BackBufferHeight : 1024f / 768f;
                return Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, aspecto, this.NearPlaneDistance, this.FarPlaneDistance);
            }
        }
    }
}
