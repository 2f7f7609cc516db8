/*
 * Implements a floating score popup. `Activar` credits 10 or 25 points to
 * `PuntosObtenidosEstaFase`, chooses the matching texture, places the popup and restarts a spline
 * that rises 400 units along Y. `UpdateMovimiento` runs each frame: it fades the popup in until
 * the spline passes its middle state, fades it out after that, and sets the position to base plus
 * the spline point. `Reset` parks it invisible with the spline at its end.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Parámetros que vienen por xml:
    /// - ninguno
    /// </summary>
    public class cPuntoGanado : cPlano3D
    {
        private static string NOMBRE_TEXTURA_10_PUNTOS = "cacho10Puntos";
        private static string NOMBRE_TEXTURA_25_PUNTOS = "cacho25Puntos";

        public enum cTipo { valor10 = 0, valor25 = 1 }

        private cBaseExtendida dBaseExtendida;

        private cPuntoGanado.cTipo tipo;

        private cSpline splineSubida;
        /// <summary>
        /// Multiplied by `scaleMultiplier` in `Activar`, so 1.5 gives (192, 48).
        /// </summary>
        public Vector2 BaseScale = new Vector2(128, 32);

        private Vector2 basePosition = cFondo.POSICIONATOMARPORCULO2D;
        public cPuntoGanado(cBaseExtendida dBaseExtendida, Vector2 pos) :
            base(dBaseExtendida, "cacho10Puntos", pos, new Vector2(128, 32))
        {
            this.NombreEspecial = "PuntoGanado";
            this.dBaseExtendida = dBaseExtendida;
            // `Reset` at the end of the constructor replaces this with the parked position.
            this.basePosition = pos;

            this.splineSubida = new cSpline(dBase);
            this.splineSubida.AddPoint2D(Vector2.Zero, false);
            this.splineSubida.AddPoint2D(400 * Vector2.UnitY, true);

            this.Reset();
        }
        public void Reset()
        {
            this.basePosition = cFondo.POSICIONATOMARPORCULO2D;
            this.Position2D = this.basePosition;
            this.tipo = cTipo.valor10;
            // With the spline at its end, an idle popup neither rises nor fades in.
            this.splineSubida.ForceEnd();
            this.Fading = 0f;
        }    
        public void UpdateMovimiento()
        {
            
            if (this.splineSubida.MiddleStatePassed) 
            {
                this.DecrementarFading(2);
            }
            else 
            {
                this.IncrementarFading(2);
            }
            // The position uses the spline point before this frame's advance, so it trails the
            // spline by one step.
            this.Position2D = this.basePosition + this.splineSubida.GetActualPoint2D();

            this.splineSubida.UpdateUntilEnd(1);
        }
        public void Activar(Vector2 pos, float scaleMultiplier, cPuntoGanado.cTipo tipo)
        {
            this.tipo = tipo;
            this.Scale2D = scaleMultiplier * this.BaseScale;
            this.basePosition = pos;
            this.Position2D = pos;
            this.splineSubida.Restart();
            switch (this.tipo) 
            {
                case cPuntoGanado.cTipo.valor10:
                    // Points are credited at activation, not when the popup finishes. Each
                    // `Activar` call counts again.
                    this.dBaseExtendida.PuntosObtenidosEstaFase += 10;
                    this.TextureNameWithManualSufix(cPuntoGanado.NOMBRE_TEXTURA_10_PUNTOS);
                    break;
                case cPuntoGanado.cTipo.valor25:
                    this.dBaseExtendida.PuntosObtenidosEstaFase += 25;
                    this.TextureNameWithManualSufix(cPuntoGanado.NOMBRE_TEXTURA_25_PUNTOS);
                    break;
            }            
        }
        
    }
}
