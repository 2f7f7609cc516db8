/*
 * Animated vertical barrier that blocks passage with two invisible static box bodies and opens or
 * closes in one of three modes: manual calls to Abrir and Cerrar, a timer that toggles the state,
 * or an associated cTrigger. Setup is the constructor, then optionally TieneTemporizadorAsociado
 * or TieneTriggerAsociado to pick the mode, and ActivateFisica2D for the bodies. Each
 * UpdateElemento first lets the mode decide estado, then moves the two bodies and steps
 * actualFrame between 1 and 5 to pick the drawn frame. MeterEnListaobjetos3D and Disable pass
 * through to the blocks and the trigger as well as the plane itself.
 */
namespace SistemaFenlerexNamespace
{
    using Microsoft.Xna.Framework;

    public class cBarreraVertical : cPlano3DAnimado
    {
        /// <summary>
        /// Counts constructed barriers across the class; each instance takes the next value as its
        /// index, so only the first one created sees 0.
        /// </summary>
        private static int INDICE_CLASE;
        public int index;
        private cBaseExtendida dBaseExtendida;
        private cTipo tipo;
        private cEstado estado;
        /// <summary>
        /// Animation position kept between 1 and 5 and truncated to the frame index drawn; it
        /// starts at 1, the end the closed state rests on.
        /// </summary>
        private float actualFrame = 1f;
        /// <summary>
        /// Frames advanced per millisecond of game time: going from 1 to 5 takes 4 / 0.013, about
        /// 308 ms, whatever the frame rate.
        /// </summary>
        private float velocidad = 0.013f;
        private cPlano3DPhy bloqueAbajo;
        /// <summary>
        /// Center of the lower block while closed: half a block height (100) below the barrier
        /// position.
        /// </summary>
        private Vector2 limiteCentralAbajo;
        /// <summary>
        /// Where the lower block is moved while open; set to cFondo.POSICIONATOMARPORCULO2D, the
        /// same value as limiteArriba.
        /// </summary>
        private Vector2 limiteAbajo;
        private cPlano3DPhy bloqueArriba;
        private Vector2 limiteCentralArriba;
        private Vector2 limiteArriba;
        public cTrigger TriggerAsociado;
        private cTimer temporizadorAsociado;
        private float tiempoAsociado;
        private Vector2 escalaBloques;

        public cBarreraVertical(cBaseExtendida dBaseExtendida, Vector2 pos) : base(dBaseExtendida, "barrera", pos, new Vector2(50f, 200f), 5, false)
        {
            base.NombreEspecial = "BarreraVertical";
            // Only the first barrier constructed calls LoadAllFrames; later barriers skip it.
            this.index = INDICE_CLASE++;
            if (this.index == 0)
            {
                base.LoadAllFrames();
            }
            this.dBaseExtendida = dBaseExtendida;
            base.PlaneRotation = MathHelper.PiOver2;
            // Each block is 5 wide and 200 tall; with the barrier at (300, 400) the lower block
            // centers at (300, 300) and the upper at (300, 500), so together they cover 200 above
            // and 200 below the position.
            this.escalaBloques = new Vector2(5f, 200f);
            this.limiteCentralAbajo = base.Position2D - new Vector2(0f, 0.5f * this.escalaBloques.Y);
            this.limiteAbajo = cFondo.POSICIONATOMARPORCULO2D;
            this.bloqueAbajo = new cPlano3DPhy(dBaseExtendida, "invisible", this.limiteCentralAbajo, this.escalaBloques, cPhyBodyType.Static, cShapeType.BoxCollider);
            this.limiteCentralArriba = base.Position2D + new Vector2(0f, 0.5f * this.escalaBloques.Y);
            this.limiteArriba = cFondo.POSICIONATOMARPORCULO2D;
            this.bloqueArriba = new cPlano3DPhy(dBaseExtendida, "invisible", this.limiteCentralArriba, this.escalaBloques, cPhyBodyType.Static, cShapeType.BoxCollider);
            // The trigger exists from the start at cFondo.POSICIONATOMARPORCULO2D with two zero
            // arguments, so MeterEnListaobjetos3D and Disable can reach it in every mode;
            // TieneTriggerAsociado only moves and configures it.
            this.TriggerAsociado = new cTrigger(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D, 0f, 0f);
            this.temporizadorAsociado = new cTimer(base.dBase);
            this.ResetElemento();
        }

        public override void Disable()
        {
            base.Disable();
            this.bloqueAbajo.Disable();
            this.bloqueArriba.Disable();
            this.TriggerAsociado.Disable();
            // Disabling drops the barrier back to manual mode, so later updates ignore the timer
            // and trigger until a Tiene method is called again.
            this.tipo = cTipo.manual;
        }

        public override void Draw()
        {
            base.Draw();
            // Only trigger mode draws anything extra, the trigger itself.
            switch (this.tipo)
            {
                case cTipo.manual:
                {
                    break;
                }
                case cTipo.temporizada:
                {
                    break;
                }
                case cTipo.trigger:
                {
                    this.TriggerAsociado.Draw();
                    break;
                }
                default:
                {
                    break;
                }
            }
        }

        public void ResetElemento()
        {
            this.estado = cEstado.cerrada;
        }

        /// <summary>
        /// Switches to timed mode: each time the timer runs out, it is reloaded with tiempoAsociado
        /// and the state flips between open and closed.
        /// </summary>
        public void TieneTemporizadorAsociado(float tiempoAsociado)
        {
            this.tiempoAsociado = tiempoAsociado;
            this.tipo = cTipo.temporizada;
        }

        /// <summary>
        /// Places and configures the trigger, with degrees converted to radians, and switches to
        /// trigger mode, where the trigger decides estado on every update and overrides Abrir and
        /// Cerrar calls.
        /// </summary>
        public void TieneTriggerAsociado(Vector2 pos, float grados, float tiempoTrigger, cTrigger.cTipo tipoTrigger)
        {
            this.TriggerAsociado.Position2D = pos;
            this.TriggerAsociado.PlaneRotation = MathHelper.ToRadians(grados);
            this.TriggerAsociado.tiempoActivado = tiempoTrigger;
            this.TriggerAsociado.Tipo = tipoTrigger;
            this.tipo = cTipo.trigger;
        }

        /// <summary>
        /// Activates the physics of both blocks; the constructor creates them but does not call
        /// this.
        /// </summary>
        public void ActivateFisica2D()
        {
            this.bloqueAbajo.ActivateFisica2D();
            this.bloqueArriba.ActivateFisica2D();
        }

        /// <summary>
        /// In manual mode the state stays as set here; in timed or trigger mode the next
        /// UpdateElemento may replace it.
        /// </summary>
        public void Abrir()
        {
            this.estado = cEstado.abierta;
        }

        public void Cerrar()
        {
            this.estado = cEstado.cerrada;
        }

        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();
            if (this.bloqueArriba != null)
            {
                this.bloqueArriba.MeterEnListaobjetos3D();
            }
            if (this.bloqueAbajo != null)
            {
                this.bloqueAbajo.MeterEnListaobjetos3D();
            }
            if (this.TriggerAsociado != null)
            {
                this.TriggerAsociado.MeterEnListaobjetos3D();
            }
        }

        public override void UpdateElemento()
        {
            switch (this.tipo)
            {
                case cTipo.temporizada:
                {
                    // When the timer reaches zero it is reloaded and the state flips; the reload
                    // comes before Update, so the count starts over in the same frame.
                    if (this.temporizadorAsociado.GetZero())
                    {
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
                }
                case cTipo.trigger:
                {
                    // The trigger's states are refreshed before Activado is read, so the barrier
                    // follows this frame's trigger result.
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
                }
                default:
                {
                    break;
                }
            }
            switch (this.estado)
            {
                case cEstado.cerrada:
                {
                    // Centers are recomputed from the current position in every closed frame, so
                    // moving the barrier carries the blocks with it.
                    this.limiteCentralAbajo = base.Position2D - new Vector2(0f, 0.5f * this.escalaBloques.Y);
                    this.limiteCentralArriba = base.Position2D + new Vector2(0f, 0.5f * this.escalaBloques.Y);
                    // Closing runs the frames back toward 1 and clamps there.
                    this.actualFrame -= this.velocidad * base.dBase.GameTime.ElapsedGameTime.Milliseconds;
                    if (this.actualFrame < 1f)
                    {
                        this.actualFrame = 1f;
                    }
                    this.bloqueAbajo.Position2D = this.limiteCentralAbajo;
                    this.bloqueArriba.Position2D = this.limiteCentralArriba;
                    break;
                }
                case cEstado.abierta:
                {
                    this.actualFrame += this.velocidad * base.dBase.GameTime.ElapsedGameTime.Milliseconds;
                    if (this.actualFrame > 5f)
                    {
                        this.actualFrame = 5f;
                    }
                    // Opening moves both blocks away at once, so the passage clears before the
                    // frame animation reaches 5.
                    this.bloqueAbajo.Position2D = this.limiteAbajo;
                    this.bloqueArriba.Position2D = this.limiteArriba;
                    break;
                }
            }
            // Truncation maps 1.0 to 1.99 to frame 1, and frame 5 shows only once the clamp has
            // set exactly 5.
            base.ForceFrameByIndex(((int) this.actualFrame));
        }

        private enum cEstado
        {
            cerrada,
            abierta
        }

        private enum cTipo
        {
            manual,
            temporizada,
            trigger
        }
    }
}
