/*
 * Runs a floating help box that bobs up and down and reacts to the selected character. When the
 * character comes within 200 units, it switches to the activated state, tells the shared extended
 * base that a help is active and records which help index it carries. While activated, a separate
 * background plane fades in and grows along a spline; moving out of range returns the box to the
 * activable state, where the background fades out. Owners call UpdateElemento each frame,
 * MeterEnListaobjetos3D to enqueue the box and its background, and DrawFondoAyuda to draw the
 * background on its own.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cCajaAyuda : cPlano3D
    {
        private cBaseExtendida dBaseExtendida;
        private enum cEstado
        {
            activable,
            activada
        }

        private cCajaAyuda.cEstado estado;
        public bool Invisible;
        /// <summary>
        /// Rest point of the box; the bobbing offset is added to it on every update.
        /// </summary>
        public Vector2 basePosition = Vector2.Zero;
        private int indiceAyudaAActivar;
        private cPlano3D fondoAyuda;
        private cSpline splineBalanceo;
        private cSpline splineCrecimiento;

        public cCajaAyuda(cBaseExtendida dBaseExtendida, Vector2 pos)
            : base(dBaseExtendida, "cajaAyuda", pos, 90f * Vector2.One)
        {
            this.NombreEspecial = "CajaAyuda";
            this.dBaseExtendida = dBaseExtendida;
            this.basePosition = pos;
            this.fondoAyuda = new cPlano3D(this.dBase, "areaTextoAyuda_1", cFondo.POSICIONATOMARPORCULO2D, new Vector2(600f, 200f));
            this.splineBalanceo = new cSpline(this.dBase);
            // Moves the box vertically between +20 and -20 around basePosition.
            this.splineBalanceo.AddPoint2D(new Vector2(0f, 20f), false);
            this.splineBalanceo.AddPoint2D(new Vector2(0f, -20f), false);
            this.splineBalanceo.AddPoint2D(new Vector2(0f, 20f), true);
            this.splineCrecimiento = new cSpline(this.dBase);
            // Growth starts from 0.001 rather than zero, rises to 1.3 × (400, 200) = (520, 260),
            // then settles back to (400, 200).
            this.splineCrecimiento.AddPoint2D(new Vector2(0.001f, 0.001f), false);
            this.splineCrecimiento.AddPoint2D(1.3f * new Vector2(400f, 200f), false);
            this.splineCrecimiento.AddPoint2D(new Vector2(400f, 200f), true);

            // ResetElemento replaces the position given in pos with
            // cFondo.POSICIONATOMARPORCULO2D, so the box only moves once basePosition is assigned
            // afterwards.
            ResetElemento();
        }
        /// <summary>
        /// Chooses the background texture from Invisible at the moment of assignment, so Invisible
        /// must be set before the index.
        /// </summary>
        public int IndiceAyudaAActivar
        {
            set
            {
                this.indiceAyudaAActivar = value;

                if (Invisible)
                {
                    this.fondoAyuda.TextureNameWithManualSufix("areaTextoAyudaInvisible_" + this.indiceAyudaAActivar.ToString());
                }
                else
                {
                    this.fondoAyuda.TextureNameWithManualSufix("areaTextoAyuda_" + this.indiceAyudaAActivar.ToString());
                }
            }
        }
        public void ResetElemento()
        {
            this.basePosition = cFondo.POSICIONATOMARPORCULO2D;
            base.Position2D = basePosition;
            this.fondoAyuda.Fading = 0f;
            base.Fading = 1f;
            this.estado = cEstado.activable;
            base.LuzMaxima = 1f;
            this.splineCrecimiento.Restart();
            this.fondoAyuda.Scale2D = this.splineCrecimiento.GetActualPoint2D();
            this.Invisible = false;
            // Clears the index without changing the background texture.
            this.indiceAyudaAActivar = 0;
        }
        public override void UpdateElemento()
        {
            this.splineBalanceo.Update(1f);
            base.Position2D = this.basePosition + this.splineBalanceo.GetActualPoint2D();
            // The background sits 140 units below the rest point and does not bob.
            this.fondoAyuda.Position2D = this.basePosition + new Vector2(0f, 140f);
            switch (this.estado)
            {
                case cEstado.activable:
                    this.fondoAyuda.DecrementarFading(2f);
                    if (Vector2.Distance(this.dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D, this.Position2D) < 200f)
                    {
                        // Restarting here replays the growth from its tiny first point on every
                        // activation.
                        this.splineCrecimiento.Restart();
                        this.fondoAyuda.Scale2D = this.splineCrecimiento.GetActualPoint2D();
                        this.estado = cEstado.activada;
                        this.dBaseExtendida.AlgunaAyudaActivada = true; // Opens the help text panel until OK
                        this.dBaseExtendida.UltimoIndiceAyudaActivada = this.indiceAyudaAActivar;
                    }
                    break;

                case cEstado.activada:
                    this.fondoAyuda.IncrementarFading(12f);
                    this.splineCrecimiento.UpdateUntilEnd(6f);
                    this.fondoAyuda.Scale2D = this.splineCrecimiento.GetActualPoint2D();
                    // The >= comparison means a distance of exactly 200 counts as out of range.
                    if (Vector2.Distance(this.dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D, this.Position2D) >= 200f)
                    {
                        this.estado = cEstado.activable;
                    }
                    break;
            }
            // Applied after the state logic, so an invisible box stays fully transparent while its
            // background still fades and grows.
            if (this.Invisible)
            {
                base.Fading = 0f;
            }
        }
        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();
            if (this.fondoAyuda != null)
            {
                this.fondoAyuda.MeterEnListaobjetos3D();
            }
        }
        public void DrawFondoAyuda()
        {
            this.fondoAyuda.Draw();
        }
    }
}
