/*
 * Implements an animated storyteller character that opens a story panel when the selected
 * character comes within 400 units. The panel grows along a spline. After one second, a fresh
 * press of the OK button closes it, and then the panel and the character fade out. The states run
 * activable, then activada, then desactivada, and only `ResetElemento` returns to the start. While
 * the panel is open, the shared `AlgunaHistoriaActivada` flag is true. The panel is drawn only
 * through `DrawFondoHistoria`.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Parámetros que vienen por xml:
    /// - ninguno
    /// </summary> 
    public class cPersonajeFant : cPlano3DAnimado
    {
        /// <summary>
        /// Shared counter. Only the first instance constructed (index 0) calls `LoadAllFrames`.
        /// </summary>
        private static int _INDEX = 0;
        private int index;
        private cBaseExtendida dBaseExtendida;

        public Vector2 basePosition = Vector2.Zero;

        private enum cEstado { activable, activada, desactivada}
        private cPersonajeFant.cEstado estado;

        private int indiceHistoriaAActivar;
        private cPlano3D fondoHistoria;
        /// <summary>
        /// The scale goes from near zero to 1.3 × (400, 200) and settles at (400, 200). The panel
        /// therefore overshoots before resting at its final size.
        /// </summary>
        private cSpline splineCrecimiento;

        private cTimer temporizadorAntesDeQuitar;
        public cPersonajeFant(cBaseExtendida dBaseExtendida, Vector2 pos) :
            base(dBaseExtendida, "f_parado_buclePrincipal", pos, 121.5f*new Vector2(1,1), 14, false)
        {
            this.NombreEspecial = "PersonajeFant";
            this.index = cPersonajeFant._INDEX;
            cPersonajeFant._INDEX++;
            if (this.index == 0)
            {
                this.LoadAllFrames();
            }

            this.dBaseExtendida = dBaseExtendida;
            // The `ResetElemento` call at the end of the constructor overwrites this with the
            // parked position, so callers must set `basePosition` after construction.
            this.basePosition = pos;

            this.fondoHistoria = new cPlano3D(dBase, "areaTextoHistoria_1", cFondo.POSICIONATOMARPORCULO2D, new Vector2(600, 200));

            this.splineCrecimiento = new cSpline(dBase);
            this.splineCrecimiento.AddPoint2D(new Vector2(0.001f, 0.001f), false);
            this.splineCrecimiento.AddPoint2D(1.3f*new Vector2(400, 200), false);
            this.splineCrecimiento.AddPoint2D(new Vector2(400, 200), true);

            temporizadorAntesDeQuitar = new cTimer(dBase);
            this.ResetElemento();
        }
        /// <summary>
        /// Write-only. It swaps the panel texture at once to `areaTextoHistoria_` plus the index,
        /// so index 3 loads `areaTextoHistoria_3`.
        /// </summary>
        public int IndiceHistoriaAActivar 
        {
            set 
            {
                this.indiceHistoriaAActivar = value;
                this.fondoHistoria.TextureNameWithManualSufix("areaTextoHistoria_"+this.indiceHistoriaAActivar.ToString());
            }
        }
        public void ResetElemento()
        {
            this.basePosition = cFondo.POSICIONATOMARPORCULO2D;
            this.Position2D = this.basePosition;
            this.fondoHistoria.Fading = 0;
            
            this.Fading = 1;
            this.estado = cPersonajeFant.cEstado.activable;
            this.LuzMaxima = 1f;

            this.splineCrecimiento.Restart();
            this.fondoHistoria.Scale2D = this.splineCrecimiento.GetActualPoint2D();
            // Zeroes the field without changing the panel's current texture.
            this.indiceHistoriaAActivar = 0;
        }

        public override void UpdateElemento()
        {
            this.Update(24);
            // Position is forced to `basePosition` every frame. Moving `basePosition` moves the
            // character, and the panel follows 140 units along Y.
            this.Position2D = this.basePosition;
            this.fondoHistoria.Position2D = this.basePosition + 140 * Vector2.UnitY;
            switch (this.estado) 
            {
                case cPersonajeFant.cEstado.activable:
                    // The distance is measured to the currently selected character. Activation
                    // restarts the growth spline and arms the one-second delay before the panel
                    // can close.
                    if (Vector2.Distance(this.dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D, this.Position2D) < 400)
                    {
                        this.dBaseExtendida.AlgunaHistoriaActivada = true;
                        this.splineCrecimiento.Restart();
                        this.fondoHistoria.Scale2D = this.splineCrecimiento.GetActualPoint2D();
                        this.temporizadorAntesDeQuitar.ActualTime = 1;
                        this.estado = cPersonajeFant.cEstado.activada;
                    }
                    break;

                case cPersonajeFant.cEstado.activada:
                    float aux = cFunctions.DistanceRelationEntreDosPlanos3D(dBaseExtendida.PersonajeSeleccionadoActualmente, this, 900f);
                    if (aux > dBaseExtendida.RelacionDistanciaPersonajeFantMaxProximo)
                    {
                        dBaseExtendida.RelacionDistanciaPersonajeFantMaxProximo = aux;
                    }
                    this.dBaseExtendida.RelacionDistanciaPersonajeFantMaxProximo = 1f;

                    this.fondoHistoria.IncrementarFading(12);

                    this.splineCrecimiento.UpdateUntilEnd(6);
                    this.fondoHistoria.Scale2D = this.splineCrecimiento.GetActualPoint2D();
                    // The panel can close only after the one-second timer reaches zero. It also
                    // requires OK pressed in the `AS` state but not in `LS`.
                    if (this.temporizadorAntesDeQuitar.GetZero())
                    {
                        if (this.dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK) && !dBase.Input.GetButtonPressedLS(cPad.botonEstandarOK))
                        {
                            dBase.Input.Reset(0.25f, 0.3f);
                            this.dBaseExtendida.AlgunaHistoriaActivada = false;
                            this.estado = cPersonajeFant.cEstado.desactivada;
                        }
                            
                    }
                    this.temporizadorAntesDeQuitar.Update();
                    break;

                // Terminal state until `ResetElemento`: the panel, the light and the character
                // itself fade each frame.
                case cPersonajeFant.cEstado.desactivada:
                    this.fondoHistoria.DecrementarFading(2);
                    this.DecrementarLuzMaxima(1);
                    this.DecrementarFading(1);
                    break;
            }
        }

        /// <summary>
        /// Registers the panel along with the character.
        /// </summary>
        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();
            if (this.fondoHistoria != null)
            {
                this.fondoHistoria.MeterEnListaobjetos3D();
            }
        }

        public void DrawFondoHistoria()
        {
            this.fondoHistoria.Draw();
        }
    }
}
