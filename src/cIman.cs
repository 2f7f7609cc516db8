/*
 * Acts as a magnet that grabs the selected character and holds it until the player launches it
 * away. In the vacio state it captures the character when the recapture timer is zero, the
 * character is Enganchable, the magnet's Y exceeds the character's, and they are closer than
 * rangoDeteccion. A capture rebuilds a spline from the character to a point 40 below the magnet,
 * and switches to personajeEnganchado. While hooked, each update moves the character along that
 * spline and keeps the plug 40 below it. A left-stick press from the same character launches it
 * and returns the magnet to vacio.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cIman : cPlano3DAnimado
    {
        /// <summary>
        /// Class-wide counter. The instance that receives index 0 loads the animation frames once
        /// for every magnet.
        /// </summary>
        private static int INDICE_CLASE = 0;
        public int index;

        private cBaseExtendida dBaseExtendida;

        private enum cEstado
        {
            vacio,
            personajeEnganchado
        }
        private cEstado estado;

        /// <summary>
        /// Capture radius, compared against the distance between centres.
        /// </summary>
        protected float rangoDeteccion = 90;
        protected cPersonajeConCola personaje;

        private cEnchufe enchufeCola;
        private cTimer temporizadorAntesDeVolverACapturar;
        private cSpline splineParaLlevarPersonajeACentro;

        public cIman(cBaseExtendida dBaseExtendida, Vector2 pos)
            : base(dBaseExtendida, "iman", pos, 1.5f * 1.2f * 100 * Vector2.One, 11, false)
        {
            this.NombreEspecial = "Iman";

            this.index = cIman.INDICE_CLASE;
            cIman.INDICE_CLASE += 1;

            if (this.index == 0)
            {
                this.LoadAllFrames();
            }

            this.dBaseExtendida = dBaseExtendida;

            this.PlaneRotation = MathHelper.Pi;

            // The plug starts fully transparent.
            this.enchufeCola = new cEnchufe(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D);
            this.enchufeCola.Fading = 0.0f;

            this.temporizadorAntesDeVolverACapturar = new cTimer(dBase);

            this.splineParaLlevarPersonajeACentro = new cSpline(dBase);
            // Both spline points start at the magnet's own position, so nothing moves until a
            // capture rebuilds the spline.
            this.splineParaLlevarPersonajeACentro.AddPoint2D(this.WorldPosition2D, false);
            this.splineParaLlevarPersonajeACentro.AddPoint2D(this.WorldPosition2D, true);

            this.ResetElemento();
        }

        public override void Disable()
        {
            base.Disable();

            this.enchufeCola.Disable();
        }

        public void ResetElemento()
        {
            this.estado = cEstado.vacio;
            this.personaje = null;
        }

        public override void UpdateElemento()
        {
            this.Update(24);

            switch (this.estado)
            {
                case cEstado.vacio:
                    if (
                        this.temporizadorAntesDeVolverACapturar.GetZero()
                        &&
                        this.dBaseExtendida.PersonajeSeleccionadoActualmente.Enganchable
                        &&
                        this.Position2D.Y > this.dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D.Y
                        &&
                        Vector2.Distance(this.Position2D, this.dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D) < rangoDeteccion
                        )
                    {
                        // The timer only counts down while in vacio, so this one-second wait
                        // effectively starts when the character is released, and it blocks an
                        // instant recapture.
                        this.temporizadorAntesDeVolverACapturar.ActualTime = 1.0f;

                        this.dBaseExtendida.PersonajeSeleccionadoActualmente.Enganchar(false, "iman");

                        this.personaje = this.dBaseExtendida.PersonajeSeleccionadoActualmente;

                        // Frame 1 is shown while holding; the regular Update(24) at the top keeps
                        // animating afterwards.
                        this.ForceFrameByIndex(1);

                        this.enchufeCola.ResetElemento();
                        // The held character is marked as the plug's immune character, and that
                        // mark is cleared again on release.
                        this.enchufeCola.personajeInmune = personaje;

                        this.splineParaLlevarPersonajeACentro.Clear();
                        this.splineParaLlevarPersonajeACentro.Restart();
                        this.splineParaLlevarPersonajeACentro.AddPoint2D(this.personaje.Position2D, false);
                        // The spline is rebuilt from the character's position, so the character
                        // glides to 40 units below the magnet.
                        this.splineParaLlevarPersonajeACentro.AddPoint2D(this.WorldPosition2D - 40 * Vector2.UnitY, true);

                        this.dBase.Input.Reset(0.25f, 0.5f);

                        this.estado = cEstado.personajeEnganchado;
                    }

                    this.temporizadorAntesDeVolverACapturar.Update();
                    break;

                case cEstado.personajeEnganchado:
                    // Release requires GetButtonPressedAS true and GetButtonPressedLS false for
                    // the left stick. It also requires that the held character is still the
                    // selected one, compared by index.
                    if (
                        this.dBase.Input.GetButtonPressedAS(cPad.LeftStick)
                        && !this.dBase.Input.GetButtonPressedLS(cPad.LeftStick)
                        && (this.personaje.index == this.dBaseExtendida.PersonajeSeleccionadoActualmente.index)
                        )
                    {
                        // Launches along Vector2.UnitY with a value of 20, using the
                        // magnet-specific horizontal air-movement value.
                        this.personaje.Lanzar(Vector2.UnitY, 20, true, cPersonajeConCola.VALOR_MOVIMIENTO_HORIZONTAL_AEREO_IMAN, Vector2.Zero);

                        this.enchufeCola.personajeInmune = null;
                        this.personaje = null;

                        this.dBase.Input.Reset(0.25f, 0.5f);

                        this.estado = cEstado.vacio;
                    }
                    break;
            }

            // personaje is non-null only between capture and release, so the spline drives the
            // character only during that time.
            if (this.personaje != null)
            {
                // Advances the spline by 4 per update and stops at its end. The character then
                // rests at the final point, 40 below the magnet.
                this.splineParaLlevarPersonajeACentro.UpdateUntilEnd(4);

                personaje.Position2D = this.splineParaLlevarPersonajeACentro.GetActualPoint2D();

                this.enchufeCola.Position2D = personaje.Position2D - 40 * Vector2.UnitY;
                this.enchufeCola.UpdateElemento();
            }
        }

        /// <summary>
        /// The plug is registered right after the magnet and drawn after it, so it appears on top.
        /// </summary>
        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();

            if (this.enchufeCola != null)
            {
                this.enchufeCola.MeterEnListaobjetos3D();
            }
        }

        public override void Draw()
        {
            base.Draw();

            this.enchufeCola.Draw();
        }
    }
}
