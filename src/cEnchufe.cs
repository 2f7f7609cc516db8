/*
 * Socket that grabs the selected character when it comes within range, swings it on a
 * pendulum-like orbit, and launches it when the OK button is pressed. UpdateElemento first
 * advances the orbit node's angle through UpdateOrbita. It then runs the vacio /
 * personajeEnganchado state machine, snaps the captured character to the node and stretches the
 * union plane between socket and character. Orbit speed is bounded by a friction value that grows
 * over time and drops with stick input while a character hangs on. A cooldown, counted only while
 * empty, blocks immediate recapture.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Clase Enchufe.
    /// </summary>
    public class cEnchufe : cPlano3D
    {
        private static string NOMBRE_TEXTURA_COLA_REY_ENCHUFADA = "colaReyEnchufada";
        private static string NOMBRE_TEXTURA_COLA_ENCHUFADA = "colaEnchufada";

        /// <summary>
        /// Tiempo antes de capturar a otro personaje
        /// </summary>
        private const float TIEMPO_ANTES_DE_VOLVER_A_CAPTURAR = 0.5f;
        /// <summary>
        /// Velocidad limite al rotar.
        /// </summary>
        protected const float VLIMIT = 13;
        /// <summary>
        /// Factor de parada del enchufe
        /// </summary>
        private const float FRICTIONFACTOR = 0.75f;

        /// <summary>
        /// Damping term; UpdateOrbita clamps it to VLIMIT on its first call, and a capture resets
        /// it to 0.
        /// </summary>
        protected float friction = 1235;
        protected float VMIN = 0.25f;

        /// <summary>
        /// Coordenadas cartesianas.
        /// </summary>
        protected Vector2 polar = Vector2.Zero;

        /// <summary>
        /// Potencia de disparo
        /// </summary>
        protected float potenciaDisparo = 200;

        private cBaseExtendida dBaseExtendida;

        private enum cEstado
        {
            vacio,
            personajeEnganchado
        }
        private cEstado estado;
        public cPersonajeConCola personaje;
        public cPersonajeConCola personajeInmune;

        /// <summary>
        /// Nearly invisible plane whose offset of 90 along X, turned by its rotation, marks where
        /// the captured character hangs; 270 degrees is the rest angle.
        /// </summary>
        private cPlano3D nodoOrbita;
        /// <summary>
        /// Tail segment stretched every step from the socket to the captured character.
        /// </summary>
        private cPlano3D union;
        private cTimer temporizadorAntesDeVolverACapturar;

        public cPlano3D Enchufe;

        protected float velocidadRotOrbita;

        /// <summary>
        /// Rango para que los personajes se enganchen al enchufe
        /// </summary>
        protected float rangoDeteccion = 90;

        /// <summary>
        /// Crea una instancia de la cEnchufe.
        /// </summary>
        /// <param name="dBaseExtendida">Referencia de dBaseExtendida.</param>
        /// <param name="pos">Posición del enchufe.</param>
        public cEnchufe(cBaseExtendida dBaseExtendida, Vector2 pos) : base(dBaseExtendida, "enchufe_1", pos, 90 * Vector2.One)
        {
            NombreEspecial = "enchufe";
            this.dBaseExtendida = dBaseExtendida;

            nodoOrbita = new cPlano3D(dBase, "muelle_1", pos, 0.001f * Vector2.One);
            nodoOrbita.Offset2D = 90 * Vector2.UnitX;
            nodoOrbita.PlaneRotation = MathHelper.ToRadians(270);

            union = new cPlano3D(dBase, "segmentoColaEnEnchufe", pos, 55 * Vector2.One);
            union.Fading = 0;
            Enchufe = new cPlano3D(dBase, "colaEnchufada", pos, 55 * Vector2.One);
            Enchufe.Fading = 0;

            // The detection range equals the socket's width, 90 with the scale passed to the base
            // constructor.
            rangoDeteccion = Scale2D.X;
            temporizadorAntesDeVolverACapturar = new cTimer(dBase);

            ResetElemento();
        }

        public override void Disable()
        {
            base.Disable();
            nodoOrbita.Disable();
            union.Disable();
            Enchufe.Disable();
        }

        /// <summary>
        /// Para el enchufe
        /// </summary>
        public void ResetElemento()
        {
            // Back to empty with no swing, both tail planes hidden and the orbit at its 270-degree
            // rest angle.
            estado = cEstado.vacio;
            personaje = null;
            personajeInmune = null;
            union.Fading = 0;
            Enchufe.Fading = 0;
            velocidadRotOrbita = 0;
            aceleracion = 0;
            nodoOrbita.PlaneRotation = MathHelper.ToRadians(270);
        }

        private float aceleracion;

        protected float framespeed;
        private float degrees;
        private float difHastaEquilibrio;

        private void UpdateOrbita()
        {
            // The orbit pivot follows the socket.
            nodoOrbita.Position2D = WorldPosition2D;

            // Seconds this frame, taken from the millisecond component of ElapsedGameTime.
            framespeed = (float)dBase.GameTime.ElapsedGameTime.Milliseconds / 1000;
            degrees = MathHelper.ToDegrees(nodoOrbita.PlaneRotation);
            polar = cFunctions.PolarToCartesian(MathHelper.ToDegrees(nodoOrbita.PlaneRotation));

            // Angular distance from 270; for angles up to 90 it is measured across 0/360, so 30
            // degrees gives 120 and 200 degrees gives 70.
            difHastaEquilibrio = Math.Abs(degrees - 270);
            if (degrees <= 90)
            {
                difHastaEquilibrio = 90 + degrees;
            }

            //Si está en equilibrio total
            if (Math.Abs(difHastaEquilibrio) < 0)
            {
                difHastaEquilibrio = 0;
            }

            // The pull toward rest grows with that distance: 120 gives about 0.33 degrees per
            // step, with the sign taken from the X of the direction vector.
            aceleracion = difHastaEquilibrio / (360);
            if (polar.X > 0)
            {
                aceleracion = -aceleracion;
            }

            // Friction rises by 0.75 per second up to VLIMIT, and the speed bound VLIMIT -
            // friction shrinks with it, reaching 0 at full friction.
            friction += FRICTIONFACTOR * framespeed;
            if (friction > VLIMIT)
            {
                friction = VLIMIT;
            }

            velocidadRotOrbita += aceleracion;
            if (velocidadRotOrbita > VLIMIT - friction)
            {
                velocidadRotOrbita = VLIMIT - friction;
            }
            if (velocidadRotOrbita < -VLIMIT + friction)
            {
                velocidadRotOrbita = -VLIMIT + friction;
            }

            if (personaje != null)
            {
                // While a character hangs on, stick X lowers friction, floored at 0, and adds to
                // the speed, so the player can pump the swing.
                friction -= 0.1f * Math.Abs(dBase.Input.GetLeftThumb().X);
                if (friction < 0)
                {
                    friction = 0;
                }

                velocidadRotOrbita += 0.1f * dBase.Input.GetLeftThumb().X;
            }

            nodoOrbita.PlaneRotation += MathHelper.ToRadians(velocidadRotOrbita);
            // Wraps the angle into the 0 to 2π range.
            if (nodoOrbita.PlaneRotation > MathHelper.TwoPi)
            {
                nodoOrbita.PlaneRotation = 0;
            }
            if (nodoOrbita.PlaneRotation < 0)
            {
                nodoOrbita.PlaneRotation = MathHelper.TwoPi;
            }
        }

        private void Desengancharse(Vector2 tDir)
        {
            // Clearing personaje ends the per-step snapping at the end of UpdateElemento.
            personaje.Lanzar(tDir, potenciaDisparo);
            personaje = null;
            estado = cEstado.vacio;
        }

        /// <summary>
        /// Actualización física
        /// </summary>
        public override void UpdateElemento()
        {
            UpdateOrbita();

            switch (estado)
            {
                case cEstado.vacio:
                    union.Fading = 0;
                    Enchufe.Fading = 0;

                    // Capture needs an elapsed cooldown, a selected character that is Enganchable
                    // and is not personajeInmune, and a distance below rangoDeteccion.
                    if (temporizadorAntesDeVolverACapturar.GetZero() && dBaseExtendida.PersonajeSeleccionadoActualmente.Enganchable && personajeInmune != dBaseExtendida.PersonajeSeleccionadoActualmente && Vector2.Distance(Position2D, dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D) < rangoDeteccion)
                    {
                        temporizadorAntesDeVolverACapturar.ActualTime = TIEMPO_ANTES_DE_VOLVER_A_CAPTURAR;

                        dBaseExtendida.PersonajeSeleccionadoActualmente.Enganchar(true, "enchufe");
                        personaje = dBaseExtendida.PersonajeSeleccionadoActualmente;
                        // Zero friction at capture gives the swing its full speed bound.
                        friction = 0;

                        Vector2 tDir;
                        tDir = Position2D - personaje.Position2D;
                        // The initial swing comes from the character's speed and the side it
                        // arrived from: a speed of 400 gives 0.2 × 13 = 2.6 degrees per step.
                        float posSpeed = 0.0005f * personaje.Velocity.Length();
                        if (tDir.X > 0)
                        {
                            velocidadRotOrbita = posSpeed * VLIMIT;
                        }
                        else
                        {
                            velocidadRotOrbita = -posSpeed * VLIMIT;
                        }
                       
                        dBase.Input.Reset(0.25f, 0.5f);

                        estado = cEstado.personajeEnganchado;
                    }
                    // The cooldown only counts down while the socket is empty.
                    temporizadorAntesDeVolverACapturar.Update();
                    break;

                case cEstado.personajeEnganchado:
                    union.Fading = 1;
                    Enchufe.Fading = 1;
                    //Si se pulsa A
                    if (dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK) && !dBase.Input.GetButtonPressedLS(cPad.botonEstandarOK))
                    {
                        // Release needs GetButtonPressedAS to report OK while GetButtonPressedLS
                        // does not.
                        Desengancharse(GetTDir());
                    }
                    break;
            }

            // While an immune character is set, the plug is hidden whatever the state set above.
            if (personajeInmune != null)
            {
                Enchufe.Fading = 0;
            }

            if (personaje != null)
            {
                // The character is pinned to the node every step and turned toward the socket.
                personaje.Position2D = nodoOrbita.WorldPosition2D;
                personaje.PlaneRotation = cFunctions.TurnToFace(personaje.Position2D, Position2D, personaje.PlaneRotation, 100);

                if (personaje.Rey)
                {
                    Enchufe.TextureNameWithManualSufix(NOMBRE_TEXTURA_COLA_REY_ENCHUFADA);
                }
                else
                {
                    Enchufe.TextureNameWithManualSufix(NOMBRE_TEXTURA_COLA_ENCHUFADA);
                }

                Enchufe.Position2D = WorldPosition2D;

                // For a distance of 90, the segment gets offset 45 along X and scale 90 and is
                // rotated with the node, so its centre lies midway between socket and character.
                float distancia = (float)Math.Sqrt(Math.Pow(personaje.Position2D.X - Enchufe.WorldPosition2D.X, 2) + Math.Pow(personaje.Position2D.Y - Enchufe.WorldPosition2D.Y, 2));
                float spanScale = 0.5f;
                Vector2 unionOffset = spanScale * distancia * Vector2.UnitX;
                Vector2 unionScale = 2 * spanScale * distancia * Vector2.One;

                union.Position2D = Enchufe.WorldPosition2D;
                union.Offset2D = unionOffset;
                union.Scale2D = unionScale;
                union.PlaneRotation = nodoOrbita.PlaneRotation;
            }
        }

        public virtual Vector2 GetTDir()
        {
            // Launch direction: the negated X of the orbit direction, with a fixed Y of 1.
            return new Vector2(-polar.X, 1);
        }

        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();
            // Each child is added only if it has been created.
            if (Enchufe != null)
            {
                Enchufe.MeterEnListaobjetos3D();
            }
            if (union != null)
            {
                union.MeterEnListaobjetos3D();
            }
            if (nodoOrbita != null)
            {
                nodoOrbita.MeterEnListaobjetos3D();
            }
        }

        /// <summary>
        /// Dibuja el objeto
        /// </summary>
        public override void Draw()
        {
            // The socket is drawn first, then the plug, tail segment and orbit node.
            base.Draw();

            Enchufe.Draw();
            union.Draw();
            nodoOrbita.Draw();
        }
    }
}
