using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A sound loaded by name from GamePrefix + "Sonidos/", played once per Play through one
    /// instance. Nothing loops here: the game restarts its music (after a pause) and its ambient
    /// sounds itself, and plays one-shot effects with either value of the constructor's bool.
    /// </summary>
    public class cSound
    {
        /// <summary>The kind of sound; the game tags every sound, music too, sfx.</summary>
        public enum cTipoSonido { sfx }

        private SoundEffectInstance instancia;

        public cTipoSonido TipoSonido { get; set; }

        public cSound(cBase dBase, string nombre, bool b)
        {
            SoundEffect sonido = dBase.Game.Content.Load<SoundEffect>(dBase.GamePrefix + "Sonidos/" + nombre);
            this.instancia = sonido.CreateInstance();
        }

        public bool IsPlaying
        {
            get { return this.instancia.State == SoundState.Playing; }
        }

        /// <summary>
        /// Starts the sound; does nothing while it is already playing.
        /// </summary>
        public void Play()
        {
            if (!this.IsPlaying) this.instancia.Play();
        }

        public void Stop()
        {
            this.instancia.Stop();
        }

        /// <summary>
        /// Plays at the volume of the distance ratio (1 at the source, 0 out of range); a ratio
        /// of 0 stops it.
        /// </summary>
        public void PlayEnBaseARelacionDistancia(float relacion)
        {
            if (relacion <= 0f)
            {
                this.Stop();
                return;
            }
            this.instancia.Volume = MathHelper.Clamp(relacion, 0f, 1f);
            this.Play();
        }
    }
}
