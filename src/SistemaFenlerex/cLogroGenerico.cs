using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// One achievement: its description and points, whether it is earned, and the check the
    /// achievement manager runs on it every frame until it is earned.
    /// </summary>
    public abstract class cLogroGenerico
    {
        protected cBase dBase;
        /// <summary>A hidden achievement shows no description until it is earned.</summary>
        protected bool oculto;
        public string Descripcion = "Challenge";
        public int Puntos = 10;
        private bool activado;

        public cLogroGenerico(cBase dBase)
        {
            this.dBase = dBase;
        }

        public bool Activado
        {
            get { return activado; }
        }

        public bool Oculto
        {
            get { return oculto; }
        }

        /// <summary>
        /// Marks the achievement earned; the first time only, and when mostrarEnPantalla, the
        /// manager shows it on screen.
        /// </summary>
        public void Activar(bool mostrarEnPantalla)
        {
            if (activado)
            {
                return;
            }
            activado = true;
            if (mostrarEnPantalla)
            {
                dBase.SubGame.LogroManager.MostrarObtencion(this);
            }
        }

        /// <summary>Runs the check while the achievement is not yet earned.</summary>
        public void Comprobar()
        {
            if (!activado)
            {
                TestComprobacion();
            }
        }

        /// <summary>The achievement's condition; calls Activar(true) when it is met.</summary>
        protected abstract void TestComprobacion();

        /// <summary>Extra drawing over the on-screen banner of the earned achievement.</summary>
        public virtual void DrawObtencionExtended()
        {
        }

        /// <summary>Extra drawing over the achievement's row in the achievements screen.</summary>
        public virtual void DrawDescripcionExtended()
        {
        }
    }
}
