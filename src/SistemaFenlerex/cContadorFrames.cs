using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Frame counter of an animation whose textures are base_1 .. base_n, shared by cFondoAnimado
    /// and cPlano3DAnimado. Frame indices are 0-based: frame i shows base_(i+1).
    /// </summary>
    public class cContadorFrames
    {
        private cBase dBase;
        private float frameActual;
        public string BaseTextureName;
        public int NumFrames;
        /// <summary>True once UpdateUntilEnd reached the last frame or ForceEnd ran.</summary>
        public bool EndState;

        public cContadorFrames(cBase dBase, string baseTextureName, int numFrames)
        {
            this.dBase = dBase;
            this.BaseTextureName = baseTextureName;
            this.NumFrames = numFrames;
        }

        /// <summary>The 0-based index of the frame shown.</summary>
        public int Actual
        {
            get { return (int)frameActual; }
        }

        /// <summary>Texture name of the frame shown.</summary>
        public string NombreFrame
        {
            get { return BaseTextureName + "_" + ((int)frameActual + 1).ToString(); }
        }

        /// <summary>Switches to another frame set, keeping the current frame (0 frames keeps the count).</summary>
        public void SetBaseTextureName(string baseTextureName, int numFrames)
        {
            this.BaseTextureName = baseTextureName;
            if (numFrames > 0) this.NumFrames = numFrames;
            if (frameActual >= this.NumFrames) frameActual = frameActual % this.NumFrames;
        }

        /// <summary>Advances fps frames per second and loops.</summary>
        public void Update(float fps)
        {
            frameActual = (frameActual + fps * dBase.LastMilliseconds / 1000f) % NumFrames;
        }

        /// <summary>Advances fps frames per second and stops on the last frame, setting EndState.</summary>
        public void UpdateUntilEnd(float fps)
        {
            frameActual += fps * dBase.LastMilliseconds / 1000f;
            if (frameActual >= NumFrames - 1)
            {
                this.ForceEnd();
            }
        }

        /// <summary>Jumps to the last frame and sets EndState.</summary>
        public void ForceEnd()
        {
            frameActual = NumFrames - 1;
            EndState = true;
        }

        /// <summary>Shows frame index (0-based, clamped).</summary>
        public void ForceFrameByIndex(int index)
        {
            frameActual = MathHelper.Clamp(index, 0, NumFrames - 1);
        }

        /// <summary>Shows a random frame, so copies of one animation do not move in step.</summary>
        public void SetAleatFrame()
        {
            frameActual = dBase.Random.Next(0, NumFrames);
        }

        /// <summary>Back to the first frame, EndState cleared.</summary>
        public void Reset()
        {
            frameActual = 0;
            EndState = false;
        }
    }
}
