/*
 * Defines a horizontal barrier that animates open and shut over five frames and blocks passage
 * with two invisible static physics boxes. Its mode decides what drives the open or closed state:
 * manual calls to Abrir and Cerrar, a timer that flips the state each time it runs out, or an
 * associated trigger that is polled every update. UpdateElemento first lets the mode set the
 * state, then moves the frame toward 1 or 5 and places the boxes. The owner must add the boxes and
 * trigger to the 3D object list and turn on their physics through the methods here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SistemaFenlerexNamespace
{
    public class cBarreraHorizontal : cPlano3DAnimado
    {
        enum cEstado { cerrada, abierta };
        enum cTipo { manual, temporizada, trigger };

        /// <summary>
        /// Creation order of this instance among all cBarreraHorizontal objects, taken from the
        /// static counter.
        /// </summary>
        public int index;

        /// <summary>
        /// Shared counter that is never reset here, so only the very first barrier created gets
        /// index 0.
        /// </summary>
        private static int INDICE_CLASE = 0;

        cBaseExtendida dBaseExtendida;
        cBarreraHorizontal.cTipo tipo;
        cBarreraHorizontal.cEstado estado;

        /// <summary>
        /// Set by Abrir and cleared once the opening animation reaches its last frame.
        /// </summary>
        bool comprobarSiHayQueLanzarPersonajesHaciaAbajo;

        /// <summary>
        /// Frames advanced per elapsed millisecond; going from frame 1 to 5 takes about 4 / 0.013,
        /// roughly 308 ms.
        /// </summary>
        float velocidad = 0.013f;
        /// <summary>
        /// Fractional animation position, kept between 1 and 5 and truncated when the frame is
        /// shown.
        /// </summary>
        float actualFrame = 1;

        cPlano3DPhy bloqueIzquierda;
        Vector2 limiteCentralIzquierda;
        Vector2 limiteIzquierda;


        cPlano3DPhy bloqueDerecha;
        Vector2 limiteCentralDerecha;
        Vector2 limiteDerecha;

        /// <summary>
        /// Size of each invisible block: 200 wide and 5 high.
        /// </summary>
        Vector2 escalaBloques;


        public cTrigger TriggerAsociado;
        cTimer temporizadorAsociado;
        float tiempoAsociado;

        public cBarreraHorizontal(cBaseExtendida dBaseExtendida, Vector2 pos)
            : base(dBaseExtendida, "barrera", pos, new Vector2(200,50), 5, false)
        {
            this.NombreEspecial = "BarreraHorizontal";

            this.index = INDICE_CLASE;
            INDICE_CLASE++;

            // Only the first barrier calls LoadAllFrames; later instances do not load frames
            // themselves.
            if (this.index == 0)
            {
                base.LoadAllFrames();
            }

            this.dBaseExtendida = dBaseExtendida;

            // Each block is as wide as the barrier, so with centres at ±100 the two blocks
            // together span 400 units around Position2D.
            escalaBloques = new Vector2(200f, 5);

            //Izquierda
            this.limiteCentralIzquierda = this.Position2D - new Vector2(0.5f*escalaBloques.X, 0);
            // Where the left block is moved while the barrier is open; the right block uses the
            // same point.
            limiteIzquierda = cFondo.POSICIONATOMARPORCULO2D;

            this.bloqueIzquierda = new cPlano3DPhy(dBaseExtendida, "invisible", limiteCentralIzquierda, escalaBloques, cPhyBodyType.Static, cShapeType.BoxCollider);

            //Derecha
            this.limiteCentralDerecha = this.Position2D + new Vector2(0.5f*escalaBloques.X, 0);
            limiteDerecha = cFondo.POSICIONATOMARPORCULO2D;

            this.bloqueDerecha = new cPlano3DPhy(dBaseExtendida, "invisible", limiteCentralDerecha, escalaBloques, cPhyBodyType.Static, cShapeType.BoxCollider);


            // A trigger is always created so the field is never null, even for manual or timed
            // barriers.
            this.TriggerAsociado = new cTrigger(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D, 0,0);
            this.temporizadorAsociado = new cTimer(this.dBase);
          

            // Starts closed, so the first update slides the frame down toward 1 and puts the
            // blocks in place.
            this.ResetElemento();
        }



        public override void Disable()
        {
            base.Disable();

            this.bloqueIzquierda.Disable();
            this.bloqueDerecha.Disable();
            this.TriggerAsociado.Disable();

            // Going back to manual stops the timer or trigger from changing the state and keeps
            // Draw from drawing the trigger.
            this.tipo = cTipo.manual;

        }
        
        public void ResetElemento()
        {
            this.comprobarSiHayQueLanzarPersonajesHaciaAbajo = false;
            this.estado = cEstado.cerrada;
        }

        /// <summary>
        /// Switches to timed mode; each time the timer reaches zero it is reloaded with this many
        /// time units and the state flips.
        /// </summary>
        public void TieneTemporizadorAsociado(float tiempoAsociado)
        {
            this.tiempoAsociado = tiempoAsociado;

            tipo = cTipo.temporizada;
        }

        /// <summary>
        /// Puts the trigger at pos and rotates it by grados, converted to radians, then switches to
        /// trigger mode so the trigger sets the state on every update.
        /// </summary>
        public void TieneTriggerAsociado(Vector2 pos, float grados, float tiempoTrigger, cTrigger.cTipo tipoTrigger)
        {
            this.TriggerAsociado.Position2D = pos;
            this.TriggerAsociado.PlaneRotation = MathHelper.ToRadians(grados);

            this.TriggerAsociado.tiempoActivado = tiempoTrigger;
            this.TriggerAsociado.Tipo = tipoTrigger;

            tipo = cTipo.trigger;
        }

        /// <summary>
        /// Turns on physics only for the two blocks; the barrier itself was created with its own
        /// physics flag false.
        /// </summary>
        public void ActivateFisica2D()
        {
            this.bloqueIzquierda.ActivateFisica2D();
            this.bloqueDerecha.ActivateFisica2D();
        }

        /// <summary>
        /// In trigger mode this call is repeated every update while the trigger stays active.
        /// </summary>
        public void Abrir()
        {
            this.comprobarSiHayQueLanzarPersonajesHaciaAbajo = true;
            this.estado = cEstado.abierta;
        }

        public void Cerrar()
        {
            this.estado = cEstado.cerrada;
        }



        /// <summary>
        /// The mode switch runs first so that the state it picks is used for frame and block
        /// placement in the same update.
        /// </summary>
        public override void UpdateElemento()
        {

            switch (this.tipo)
            {
                case cTipo.temporizada:
                    if (this.temporizadorAsociado.GetZero())
                    {
                        // The timer is reloaded before it is updated, so each interval starts from
                        // the full tiempoAsociado.
                        this.temporizadorAsociado.ActualTime = this.tiempoAsociado;

                        if (this.estado == cEstado.abierta)
                        {
                            this.estado = cEstado.cerrada;
                        }
                        else
                        {
                            this.estado = cEstado.abierta;
                        }
                    }
                    this.temporizadorAsociado.Update();
                    break;

                case cTipo.trigger:
                    // Because Cerrar runs whenever the trigger is inactive, calling Abrir or
                    // Cerrar from outside has no lasting effect in this mode.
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
                    // Recomputed every closed update so the blocks follow the barrier if
                    // Position2D changes.
                    this.limiteCentralIzquierda = this.Position2D - new Vector2(0.5f*escalaBloques.X, 0);
                    this.limiteCentralDerecha = this.Position2D + new Vector2(0.5f*escalaBloques.X, 0);
                    // Example: at 16 ms per update the frame falls by 0.208, so frame 5 goes back
                    // to 1 in about 20 updates.
                    this.actualFrame -= this.velocidad * dBase.GameTime.ElapsedGameTime.Milliseconds;
                    if (this.actualFrame < 1)
                    {
                        this.actualFrame = 1;
                    }

                    this.bloqueIzquierda.Position2D = limiteCentralIzquierda;
                    this.bloqueDerecha.Position2D = limiteCentralDerecha;

                    break;

                case cEstado.abierta:
                    this.actualFrame += this.velocidad * dBase.GameTime.ElapsedGameTime.Milliseconds;
                    if (this.actualFrame > 5)
                    {
                        if (this.comprobarSiHayQueLanzarPersonajesHaciaAbajo)
                        {
                            this.comprobarSiHayQueLanzarPersonajesHaciaAbajo = false;
                        }
                        this.actualFrame = 5;
                    }

                    // While open, both blocks leave the barrier's position and stay at the stored
                    // limit points.
                    this.bloqueIzquierda.Position2D = limiteIzquierda;
                    this.bloqueDerecha.Position2D = limiteDerecha;

                    
                    break;
            }

            // The cast truncates toward zero, so a value of 4.9 still shows frame 4; frame 5
            // appears only after the clamp.
            this.ForceFrameByIndex((int)this.actualFrame);

        }

        /// <summary>
        /// Registers the barrier together with its two blocks and its trigger; each is checked for
        /// null first.
        /// </summary>
        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();

            if (this.bloqueIzquierda != null)
            {
                this.bloqueIzquierda.MeterEnListaobjetos3D();
            }

            if (this.bloqueDerecha != null)
            {
                this.bloqueDerecha.MeterEnListaobjetos3D();
            }

            if (this.TriggerAsociado != null)
            {
                this.TriggerAsociado.MeterEnListaobjetos3D();
            }
        }

        public override void Draw()
        {
            base.Draw();

            // Only trigger mode draws anything beyond the barrier itself: the trigger area.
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
