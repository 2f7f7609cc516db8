/*
 * Moves a background plane vertically each update. Its position comes from its base position,
 * minus one of four shared scroll offsets held in cBaseExtendida, plus a term that depends on the
 * camera's depth. SetTipo chooses the layer and its texture, and UpdateElemento positions it. When
 * OcultarSiPersonajeDetras is set, the plane also fades while the selected character is behind it.
 * ResetElemento turns that off and restores full opacity.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cFondoScrollVertical : cPlano3D
    {
        /// <summary>
        /// s1 to s4 each pick their own scroll offset and texture. porDelante keeps the
        /// constructor's texture and sits at its base position.
        /// </summary>
        public enum cTipo
        {
            s1,
            s2,
            s3,
            s4,
            porDelante
        }

        private cBaseExtendida dBaseExtendida;
        private cTipo tipo;
        /// <summary>
        /// Unscrolled position; each update rebuilds Position2D from it rather than moving
        /// incrementally.
        /// </summary>
        public Vector2 posBase;
        public bool OcultarSiPersonajeDetras;

        public cFondoScrollVertical(cBaseExtendida dBaseExtendida, string textureName, Vector2 pos, Vector2 sca)
            : base(dBaseExtendida, textureName, pos, sca)
        {
            this.NombreEspecial = "Scroll";
            this.dBaseExtendida = dBaseExtendida;
            this.posBase = pos;
            this.drawingDistance = 4500;
        }

        /// <summary>
        /// Until this is called, tipo holds the enum default s1, so UpdateElemento positions the
        /// plane as layer 1.
        /// </summary>
        public void SetTipo(cTipo tipo, string prefix)
        {
            this.tipo = tipo;

            switch (tipo)
            {
                case cTipo.s1:
                    // The texture name is the prefix followed by "scroll_1"; the other layers
                    // differ only in the final digit.
                    this.TextureNameWithManualSufix(prefix + "scroll_" + "1");
                    break;
                case cTipo.s2:
                    this.TextureNameWithManualSufix(prefix + "scroll_" + "2");
                    break;
                case cTipo.s3:
                    this.TextureNameWithManualSufix(prefix + "scroll_" + "3");
                    break;
                case cTipo.s4:
                    this.TextureNameWithManualSufix(prefix + "scroll_" + "4");
                    break;
                case cTipo.porDelante:
                    break;
            }
        }

        public override void Disable()
        {
            base.Disable();
        }

        public void ResetElemento()
        {
            this.OcultarSiPersonajeDetras = false;
            this.Fading = 1.0f;
        }

        public override void UpdateElemento()
        {
            // With the camera at Z 1000, separacionCapas is 0.5 and offsetPosThisY is 70. Moving
            // the camera closer raises both.
            float separacionCapas = (500.0f / dBase.ActualDrawingCamera.Position.Z);
            float offsetPosThisY = (140 * separacionCapas);

            switch (tipo)
            {
                case cTipo.s1:
                    // Layer 1 is shifted down by 512, while layers 2 to 4 are shifted by −1224
                    // (−1024 − 200).
                    this.Position2D = posBase - dBaseExtendida.offsetScroll1 + (offsetPosThisY+512) * Vector2.UnitY;
                    break;
                case cTipo.s2:
                    this.Position2D = posBase - dBaseExtendida.offsetScroll2 + (offsetPosThisY - 1024 - 200) * Vector2.UnitY;
                    break;
                case cTipo.s3:
                    this.Position2D = posBase - dBaseExtendida.offsetScroll3 + (offsetPosThisY - 1024 - 200) * Vector2.UnitY;
                    break;
                case cTipo.s4:
                    this.Position2D = posBase - dBaseExtendida.offsetScroll4 + (offsetPosThisY - 1024 - 200) * Vector2.UnitY;
                    break;
                case cTipo.porDelante:
                    this.Position2DX = posBase.X;
                    this.Position2DY = posBase.Y;
                    break;
            }

            if (OcultarSiPersonajeDetras)
            {
                // The plane fades when the character is within half the plane's width of its
                // centre.
                if (Vector2.Distance(this.Position2D, dBaseExtendida.PersonajeSeleccionadoActualmente.WorldPosition2D) < (0.5f * this.Scale2D.X))
                {
                    // Fading drops by steps of 4 but is clamped so it never goes below 0.25 here.
                    // Once the character leaves, IncrementarFading brings it back.
                    this.DecrementarFading(4);

                    if (this.Fading < 0.25f)
                    {
                        this.Fading = 0.25f;
                    }
                }
                else
                {
                    this.IncrementarFading(4);
                }
            }
        }
    }
}
