/*
 * Defines an electric ray barrier that kills the selected character with electrocution while it is
 * closed and shows a fixed open texture while it is open. As in the horizontal barrier, a mode
 * decides who changes the state: manual calls, a timer that toggles it, or a trigger polled every
 * update. While closed, each update plays the six-frame animation, records how close the selected
 * character is in a shared maximum on dBaseExtendida, and runs the kill check over the barrier's
 * rectangle. Cerrar restores the animated texture that the open state replaces.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SistemaFenlerexNamespace
{
    public class cBarreraRayos : cPlano3DAnimado
    {
        enum cEstado { cerrada, abierta };
        enum cTipo { manual, temporizada, trigger };

        /// <summary>
        /// Shared creation counter; only the instance that receives index 0 loads the frames.
        /// </summary>
        static int INDICE_CLASE = 0;
        private static string NOMBRE_TEXTURA_BASE = "barreraRayos";
        /// <summary>
        /// The single texture shown while the barrier is open.
        /// </summary>
        private static string NOMBRE_TEXTURA_ABIERTA = "barreraRayos_7";

        public int index;

        cBaseExtendida dBaseExtendida;
        cBarreraRayos.cTipo tipo;
        cBarreraRayos.cEstado estado;

        /// <summary>
        /// Only a setter is shown; it keeps the scale and rotation matching the orientation.
        /// </summary>
        bool horizontal = true;

        public cTrigger TriggerAsociado;
        cTimer temporizadorAsociado;
        float tiempoAsociado;

        public cBarreraRayos(cBaseExtendida dBaseExtendida, Vector2 pos)
            : base(dBaseExtendida, "barreraRayos", pos, new Vector2(200, 100), 7, false)
        {
            this.NombreEspecial = "BarreraRayos";

            this.index = INDICE_CLASE;
            INDICE_CLASE++;

            if (this.index == 0)
            {
                base.LoadAllFrames();
            }

            this.dBaseExtendida = dBaseExtendida;

            this.horizontal = true;

            this.TriggerAsociado = new cTrigger(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D, 0,0);
            this.temporizadorAsociado = new cTimer(this.dBase);
            // Default timer interval, a random value from 0 up to 2.
            this.tiempoAsociado = 2*(float)dBase.Random.NextDouble();

            this.ResetElemento();
        }



        public override void Disable()
        {
            base.Disable();

            this.TriggerAsociado.Disable();

            this.tipo = cTipo.manual;

        }

        /// <summary>
        /// Vertical swaps width and height to 100x200 and rotates by minus 90 degrees, so the 0.5 *
        /// Scale2D half-extent used by the kill check follows the new shape.
        /// </summary>
        public bool Horizontal
        {
            set
            {
                this.horizontal = value;
                if (this.horizontal)
                {
                    this.Scale2D = new Vector2(200,100);
                    this.PlaneRotation = 0;
                }
                else
                {
                    this.Scale2D = new Vector2(100,200);
                    this.PlaneRotation = - MathHelper.PiOver2;
                }

            }
        }

        /// <summary>
        /// Switches to timed mode using a random interval between 1 and 4.
        /// </summary>
        public void TieneTemporizadorAsociado(float tiempoAsociado)
        {
            this.tiempoAsociado = tiempoAsociado;

            this.tiempoAsociado = 1 + 3*(float)dBase.Random.NextDouble();

            tipo = cTipo.temporizada;
        }

        public void TieneTriggerAsociado(Vector2 pos, float grados, float tiempoTrigger, cTrigger.cTipo tipoTrigger)
        {
            this.TriggerAsociado.Position2D = pos;
            // The trigger angle is given in degrees, as for cBarreraHorizontal, and converted to
            // radians.
            this.TriggerAsociado.PlaneRotation = MathHelper.ToRadians(grados);

            this.TriggerAsociado.tiempoActivado = tiempoTrigger;
            this.TriggerAsociado.Tipo = tipoTrigger;

            tipo = cTipo.trigger;
        }

        /// <summary>
        /// Only resets the state, so the texture stays whatever it was until Cerrar runs.
        /// </summary>
        public void ResetElemento()
        {
            this.estado = cEstado.cerrada;
        }

        public void Abrir()
        {
            this.estado = cEstado.abierta;
        }

        public void Cerrar()
        {
            // Closing must restore the animated base texture with 6 frames, because the open state
            // replaced it with the single open texture.
            this.SetBaseTextureName(NOMBRE_TEXTURA_BASE, 6);
            this.estado = cEstado.cerrada;
        }

        public override void UpdateElemento()
        {
            switch (this.tipo)
            {
                case cTipo.temporizada:
                    if (this.temporizadorAsociado.GetZero())
                    {
                        this.temporizadorAsociado.ActualTime = this.tiempoAsociado;

                        if (this.estado == cEstado.abierta)
                        {
                            this.Cerrar();
                        }
                        else
                        {
                            // Opening from the timer sets the state directly; the texture switch
                            // happens in the state switch below.
                            this.estado = cEstado.abierta;
                        }
                    }
                    this.temporizadorAsociado.Update();
                    break;

                case cTipo.trigger:
                    this.TriggerAsociado.UpdateEstados();
                    if (this.TriggerAsociado.Activado)
                    {
                        this.Abrir();
                    }
                    else
                    {
                        this.Cerrar();
                    }
                    break;

                case cTipo.manual:
                    break;
            }
                    
            switch (this.estado)
            {
                case cEstado.cerrada:

                    // Proximity of the selected character with 900 as the distance argument; only
                    // the largest value seen is written back to the shared field.
                    float factor = cFunctions.DistanceRelationEntreDosPlanos3D(this.dBaseExtendida.PersonajeSeleccionadoActualmente, this, 900);

                    if (factor > this.dBaseExtendida.RelacionDistanciaElectricidadMaxProxima)
                    {
                        this.dBaseExtendida.RelacionDistanciaElectricidadMaxProxima = factor;
                    }
                    
                    // The barrier animates and kills only while it is closed.
                    base.Update(18);
                    // Kills the character with electrocution when it falls inside the rectangle
                    // around Position2D whose half-size is half of Scale2D.
                    this.dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnLimites(this.Position2D, 0.5f*this.Scale2D, cPersonajeConCola.cTipoMuerte.electrocutar);

                    break;

                case cEstado.abierta:
                    // Reapplied on every open update, replacing the animated texture until Cerrar
                    // restores it.
                    base.TextureNameWithManualSufix(NOMBRE_TEXTURA_ABIERTA);

                    break;
            }

        }

        /// <summary>
        /// Registers the barrier and its trigger; unlike the horizontal barrier there are no
        /// physics blocks.
        /// </summary>
        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();

            if (this.TriggerAsociado != null)
            {
                this.TriggerAsociado.MeterEnListaobjetos3D();
            }
        }

        public override void Draw()
        {
            base.Draw();

            switch (this.tipo)
            {
                case cTipo.manual:
                    break;

                case cTipo.temporizada:
                    break;

                case cTipo.trigger:
                    this.TriggerAsociado.Draw();
                    break;
            }

        }

    }
}
