/*
 * Animates a fireball or piranha that waits a random delay, jumps along a spline from its position
 * out by an offset and back, and repeatedly checks for characters within its radius. It starts
 * parked on a two-point spline at cFondo.POSICIONATOMARPORCULO2D. SetManual or SetParameters gives
 * it an offset and a delay and calls Activar to build the real path. After that, UpdateElemento
 * alternates between holding still while temporizadorEntreEstados counts down and following the
 * spline to its end, which reloads the timer. The sprite is flipped on the second half of the path
 * and fades out near the ends. The kill check runs on every update, even during the pause.
 */
using System;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cBolaSaltarina : cPlano3DAnimado
    {
        public int index;
        private const int TIEMPO_DESHABILITADO = 9999999;
        static int INDICE_CLASE = 0;
        float tiempoEntreEstados = 1;
        public enum cTipo
        {
            fuego,
            pirana,
        }
        cTipo tipo = cTipo.fuego;
        cBaseExtendida dBaseExtendida;
        cTimer temporizadorEntreEstados;
        int velocidadAnimacion = 13;
        float limiteA, limiteB;
        cSpline splinePosicion;
        public cBolaSaltarina(cBaseExtendida dBaseExtendida, Vector2 pos)
            : base(dBaseExtendida, "bolaFuego", pos, new Vector2(128, 128), 10, false)
        {
            this.NombreEspecial = "BolaSaltarina";
            this.index = INDICE_CLASE;
            INDICE_CLASE++;
            // Only the first ball created loads the animation frames, because the counter is
            // shared and never reset.
            if (index == 0)
            {
                this.LoadAllFrames();
            }
            this.dBaseExtendida = dBaseExtendida;
            temporizadorEntreEstados = new cTimer(dBase);
            // NextDouble returns a value in [0, 1), so the delay falls in [0.5, 1.5) seconds.
            tiempoEntreEstados = 0.5f + (float)dBase.Random.NextDouble();            
            temporizadorEntreEstados.ActualTime = tiempoEntreEstados;
            splinePosicion = new cSpline(dBase);
            splinePosicion.AddPoint2D(cFondo.POSICIONATOMARPORCULO2D, false);
            splinePosicion.AddPoint2D(cFondo.POSICIONATOMARPORCULO2D, true);
            this.ResetElemento();
        }
        public cTipo Tipo
        {
            set
            {
                tipo = value;
                // Switching type changes the texture and the animation speed passed to Update.
                // Fire uses 10 frames at speed 13, and the piranha uses 1 at speed 24.
                switch (tipo)
                {
                    case cTipo.fuego:
                        velocidadAnimacion = 13;
                        this.SetBaseTextureName("bolaFuego", 10);
                        break;
                    case cTipo.pirana:
                        velocidadAnimacion = 24;
                        this.SetBaseTextureName("pirana", 1);
                        break;
                    default:
                        break;
                }
            }
        }

        public bool Horizontal
        {
            set
            {
                // The value assigned is not read. Any assignment sets a 100 by 200 scale and a
                // rotation of -π/2.
                this.Scale2D = new Vector2(100, 200);
                this.PlaneRotation = (float)(-Math.PI / 2);
            }
        }

        /// <summary>
        /// Takes the jump offset straight from the argument. The delay is random, as in
        /// SetParameters without the "t" flag.
        /// </summary>
        public void SetManual(Vector2 pos, float off) {
            this.limiteA = pos.Y;
            this.limiteB = off;
            this.tiempoEntreEstados = 0.5f + (float)dBase.Random.NextDouble();
            this.temporizadorEntreEstados.ActualTime = tiempoEntreEstados;
            this.Activar();
        }

        public void SetParameters(string parameters)
        {
            try
            {
                // The string is read in fixed-width fields. For example, "t 0100 0300 2.5" gives
                // limiteA 100 from chars 2–5, limiteB 300 from chars 7–10, and, because char 0 is
                // "t", a delay of 2.5 from chars 12–14.
                this.limiteA = float.Parse(parameters.Substring(2, 4));
                this.limiteB = float.Parse(parameters.Substring(7, 4));
                if ((parameters.Substring(0, 1) == "t"))
                {
                    this.tiempoEntreEstados = float.Parse(parameters.Substring(12, 3));
                }
                else
                {
                    this.tiempoEntreEstados = 0.5f + (float)dBase.Random.NextDouble();
                }                    
                this.temporizadorEntreEstados.ActualTime = tiempoEntreEstados;
                this.Activar();
            }
            catch
            {
                // Any parse failure or too short a string ends up here, and the raw string is
                // reported.
                cFunctions.LanzarExcepcion("PETA AL CREAR UNA BOLA DE FUEGO -> "+parameters);
            }
        }
        
        public void ResetElemento()
        {
            
            // Restores the parked two-point spline and the waiting delay.
            this.temporizadorEntreEstados.ActualTime = tiempoEntreEstados;
            this.splinePosicion.Clear();
            this.splinePosicion.AddPoint2D(cFondo.POSICIONATOMARPORCULO2D, false);
            this.splinePosicion.AddPoint2D(cFondo.POSICIONATOMARPORCULO2D, true);
            this.splinePosicion.Restart();
            this.Position2D = cFondo.POSICIONATOMARPORCULO2D;
        }

        void Activar()
        {
            // Builds an out-and-back path from the current position. At Position2D Y of 50 and
            // limiteB of 300, it runs 50 → 350 → 50, so Position2D must already be set before this
            // is called.
            this.splinePosicion.Clear();
            this.splinePosicion.AddPoint2D(Position2D, false);
            this.splinePosicion.AddPoint2D(Position2D + limiteB * Vector2.UnitY, false);
            this.splinePosicion.AddPoint2D(Position2D, true);
            this.splinePosicion.Restart();
        }
        public override void UpdateElemento()
        {
            this.Update(velocidadAnimacion);
            //reflejo
            if (splinePosicion.ActualLength > 0.5f * this.splinePosicion.TotalLength) this.PlaneRotation = (float)Math.PI;
            else this.PlaneRotation = 0;

            //Update Fading
            bool up = true;
            // The ball fades in only between 0.25% and 90% of the path length, so it appears just
            // after leaving and vanishes before landing.
            if (splinePosicion.ActualLength < 0.0025f * this.splinePosicion.TotalLength) up = false;
            if (splinePosicion.ActualLength > 0.9f * this.splinePosicion.TotalLength) up = false;
            if (up)
            {
                this.IncrementarFading(2);
            }
            else
            {
                this.DecrementarFading(2);
            }
            this.LuzMaxima = this.Fading;

            //Update Estados
            if (temporizadorEntreEstados.GetZero())
            {
                // A finished path is restarted only when the wait ends, so the ball stays at the
                // path's end point during the pause.
                if (splinePosicion.EndState)
                    splinePosicion.Restart();
                splinePosicion.UpdateUntilEnd(1);
                Position2D = splinePosicion.GetActualPoint2D();
                // Reaching the end reloads the timer, which starts the wait before the next jump.
                if (splinePosicion.EndState)
                {
                    temporizadorEntreEstados.ActualTime = tiempoEntreEstados;
                }

            }
            temporizadorEntreEstados.Update();

            switch (tipo)
            {
                case cTipo.fuego:
                    // The radius is half the width, which is 64 for the default 128 scale. Fire
                    // kills by burning and the piranha by exploding.
                    dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(Position2D, 0.5f * Scale2D.X, cPersonajeConCola.cTipoMuerte.quemar);
                    break;
                case cTipo.pirana:
                    dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(Position2D, 0.5f * Scale2D.X, cPersonajeConCola.cTipoMuerte.explotar);
                    break;
            }

                      
        }
        
    }
}
