using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Sprite whose texture steps through the frames name_1 .. name_n (each looked up with the
    /// sprite's prefix rule). Frame indices are 0-based: frame i shows name_(i+1).
    /// </summary>
    public class cFondoAnimado : cFondo
    {
        private cContadorFrames frames;

        /// <summary>Creates the sprite on frame name_1; loadAllFramesNow checks every frame at once.</summary>
        public cFondoAnimado(cBase dBase, string baseTextureName, Vector2 pos, Vector2 sca, int numFrames,
                             cPrefijo.cTipoPrefijo tipoPrefijo = cPrefijo.cTipoPrefijo.SinPrefijos, bool loadAllFramesNow = false)
            : base(dBase, baseTextureName + "_1", pos, sca, tipoPrefijo)
        {
            this.frames = new cContadorFrames(dBase, baseTextureName, numFrames);
            if (loadAllFramesNow)
            {
                this.LoadAllFrames();
            }
        }

        /// <summary>Checks that every frame can be found (throws on the first missing one).</summary>
        public void LoadAllFrames()
        {
            for (int i = 1; i <= frames.NumFrames; i++)
            {
                this.TextureName = frames.BaseTextureName + "_" + i.ToString();
                dBase.GetTexture(this.TextureName);
            }
            this.AplicarFrame();
        }

        /// <summary>Switches to another frame set, keeping the current frame (no count keeps the count).</summary>
        public void SetBaseTextureName(string baseTextureName, int numFrames = 0)
        {
            frames.SetBaseTextureName(baseTextureName, numFrames);
            this.AplicarFrame();
        }

        /// <summary>Advances fps frames per second and loops.</summary>
        public virtual void Update(float fps)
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

        /// <summary>True once UpdateUntilEnd reached the last frame.</summary>
        public bool EndState
        {
            get { return frames.EndState; }
        }

        /// <summary>Shows frame index (0-based, clamped).</summary>
        public void ForceFrameByIndex(int index)
        {
            frames.ForceFrameByIndex(index);
            this.AplicarFrame();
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
            this.TextureName = frames.NombreFrame;
        }
    }
}
