using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Plane whose texture steps through the dictionary frames base_1 .. base_n.
    /// Frame indices are 0-based: frame i shows base_(i+1).
    /// </summary>
    public class cPlano3DAnimado : cPlano3D
    {
        private string baseTextureName;
        private int numFrames;
        private float frameActual;
        private bool endState;

        /// <summary>Creates the plane on frame base_1; loadAllFramesNow checks every frame at once.</summary>
        public cPlano3DAnimado(cBase dBase, string baseTextureName, Vector2 pos, Vector2 sca, int numFrames, bool loadAllFramesNow)
            : base(dBase, baseTextureName + "_1", pos, sca)
        {
            this.baseTextureName = baseTextureName;
            this.numFrames = numFrames;
            if (loadAllFramesNow)
            {
                this.LoadAllFrames();
            }
        }

        /// <summary>Checks that every frame is in the texture dictionary (throws on the first missing one).</summary>
        public void LoadAllFrames()
        {
            for (int i = 1; i <= numFrames; i++)
            {
                dBase.GetTexture(baseTextureName + "_" + i.ToString());
            }
        }

        /// <summary>Switches to another frame set, keeping the current frame (0 frames keeps the count).</summary>
        public void SetBaseTextureName(string baseTextureName, int numFrames)
        {
            this.baseTextureName = baseTextureName;
            if (numFrames > 0) this.numFrames = numFrames;
            if (frameActual >= this.numFrames) frameActual = frameActual % this.numFrames;
            this.AplicarFrame();
        }

        /// <summary>Advances fps frames per second and loops.</summary>
        public void Update(float fps)
        {
            frameActual = (frameActual + fps * dBase.LastMilliseconds / 1000f) % numFrames;
            this.AplicarFrame();
        }

        /// <summary>Advances fps frames per second and stops on the last frame, setting EndState.</summary>
        public void UpdateUntilEnd(float fps)
        {
            frameActual += fps * dBase.LastMilliseconds / 1000f;
            if (frameActual >= numFrames - 1)
            {
                frameActual = numFrames - 1;
                endState = true;
            }
            this.AplicarFrame();
        }

        /// <summary>True once UpdateUntilEnd reached the last frame or ForceEnd ran.</summary>
        public bool EndState
        {
            get { return endState; }
        }

        /// <summary>Jumps to the last frame and sets EndState.</summary>
        public void ForceEnd()
        {
            frameActual = numFrames - 1;
            endState = true;
            this.AplicarFrame();
        }

        /// <summary>Shows frame index (0-based, clamped).</summary>
        public void ForceFrameByIndex(int index)
        {
            frameActual = MathHelper.Clamp(index, 0, numFrames - 1);
            this.AplicarFrame();
        }

        /// <summary>The 0-based index of the frame shown.</summary>
        public int GetActualFrame()
        {
            return (int)frameActual;
        }

        /// <summary>Shows a random frame, so copies of one animation do not move in step.</summary>
        public void SetAleatFrame()
        {
            frameActual = dBase.Random.Next(0, numFrames);
            this.AplicarFrame();
        }

        /// <summary>Back to the first frame, EndState cleared.</summary>
        public void Reset()
        {
            frameActual = 0;
            endState = false;
            this.AplicarFrame();
        }

        private void AplicarFrame()
        {
            this.TextureNameWithManualSufix(baseTextureName + "_" + ((int)frameActual + 1).ToString());
        }
    }
}
