using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Plane whose texture steps through the dictionary frames base_1 .. base_n.
    /// Frame indices are 0-based: frame i shows base_(i+1).
    /// </summary>
    public class cPlano3DAnimado : cPlano3D
    {
        private cContadorFrames frames;

        /// <summary>Creates the plane on frame base_1; loadAllFramesNow checks every frame at once.</summary>
        public cPlano3DAnimado(cBase dBase, string baseTextureName, Vector2 pos, Vector2 sca, int numFrames, bool loadAllFramesNow)
            : base(dBase, baseTextureName + "_1", pos, sca)
        {
            this.frames = new cContadorFrames(dBase, baseTextureName, numFrames);
            if (loadAllFramesNow)
            {
                this.LoadAllFrames();
            }
        }

        /// <summary>Checks that every frame is in the texture dictionary (throws on the first missing one).</summary>
        public void LoadAllFrames()
        {
            for (int i = 1; i <= frames.NumFrames; i++)
            {
                dBase.GetTexture(frames.BaseTextureName + "_" + i.ToString());
            }
        }

        /// <summary>Switches to another frame set, keeping the current frame (0 frames keeps the count).</summary>
        public void SetBaseTextureName(string baseTextureName, int numFrames)
        {
            frames.SetBaseTextureName(baseTextureName, numFrames);
            this.AplicarFrame();
        }

        /// <summary>Advances fps frames per second and loops.</summary>
        public void Update(float fps)
        {
            frames.Update(fps);
            this.AplicarFrame();
        }

        /// <summary>Advances fps frames per second and stops on the last frame, setting EndState.</summary>
        public void UpdateUntilEnd(float fps)
        {
            frames.UpdateUntilEnd(fps);
            this.AplicarFrame();
        }

        /// <summary>True once UpdateUntilEnd reached the last frame or ForceEnd ran.</summary>
        public bool EndState
        {
            get { return frames.EndState; }
        }

        /// <summary>Jumps to the last frame and sets EndState.</summary>
        public void ForceEnd()
        {
            frames.ForceEnd();
            this.AplicarFrame();
        }

        /// <summary>Shows frame index (0-based, clamped).</summary>
        public void ForceFrameByIndex(int index)
        {
            frames.ForceFrameByIndex(index);
            this.AplicarFrame();
        }

        /// <summary>The 0-based index of the frame shown.</summary>
        public int GetActualFrame()
        {
            return frames.Actual;
        }

        /// <summary>Shows a random frame, so copies of one animation do not move in step.</summary>
        public void SetAleatFrame()
        {
            frames.SetAleatFrame();
            this.AplicarFrame();
        }

        /// <summary>Back to the first frame, EndState cleared.</summary>
        public void Reset()
        {
            frames.Reset();
            this.AplicarFrame();
        }

        private void AplicarFrame()
        {
            this.TextureNameWithManualSufix(frames.NombreFrame);
        }
    }
}
