using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Full-screen video. MonoGame has no video player, so the video is its placeholder picture
    /// (the Texture2D GamePrefix + "Videos/" + name), shown for the video's length.
    /// </summary>
    public class cVideo
    {
        private cBase dBase;
        private string name;
        private cFondo pantalla;
        private float duracion;
        private float tiempo;
        private bool playing;
        private bool empezado;

        /// <summary>When true the layout pixels are back-buffer pixels (no stretching).</summary>
        public bool fixedResolution
        {
            get { return pantalla.fixedResolution; }
            set { pantalla.fixedResolution = value; }
        }

        /// <summary>
        /// Creates the video name. pps and volumen belong to the original player and are kept for
        /// the callers; duracion is the length in seconds.
        /// </summary>
        public cVideo(cBase dBase, string name, int pps, float volumen, float duracion)
        {
            this.dBase = dBase;
            this.name = name;
            this.duracion = duracion;
            this.pantalla = new cFondo(dBase, "video_" + name, new Vector2(512, -384), new Vector2(1024, 768));
        }

        /// <summary>Starts from the beginning.</summary>
        public void Play()
        {
            if (!dBase.ExisteTextura("video_" + name))
            {
                Texture2D t = dBase.Game.Content.Load<Texture2D>(dBase.GamePrefix + "Videos/" + name);
                dBase.LoadTextureInDictionaryDirectDandoTexturaySuNombreManualmente("video_" + name, t);
            }
            pantalla.TextureNameWithManualSufix = "video_" + name;
            tiempo = 0;
            playing = true;
            empezado = true;
        }

        /// <summary>Stops the video; IsPlaying turns false.</summary>
        public void Stop()
        {
            playing = false;
        }

        /// <summary>Moves the video on; it stops by itself at its end.</summary>
        public void Update()
        {
            if (playing)
            {
                tiempo += dBase.LastMilliseconds / 1000f;
                if (tiempo >= duracion) playing = false;
            }
        }

        /// <summary>True from Play until the end or Stop.</summary>
        public bool IsPlaying()
        {
            return playing;
        }

        /// <summary>Opacity of the picture.</summary>
        public float Fading
        {
            get { return pantalla.Fading; }
            set { pantalla.Fading = value; }
        }

        /// <summary>Lowers Fading by f per second.</summary>
        public void DecrementarFading(float f)
        {
            pantalla.DecrementarFading(f);
        }

        /// <summary>Draws the picture once started, with its Fading (so it can fade out after the end).</summary>
        public void Draw()
        {
            if (empezado)
            {
                pantalla.Draw();
            }
        }
    }
}
