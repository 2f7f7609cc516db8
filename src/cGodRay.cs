/*
 * A light-ray plane positioned on every update according to its cTipo. The four scroll types
 * follow posBase, shifted by the matching dBaseExtendida scroll offset and by a vertical term
 * derived from the drawing camera's Z; porDelante stays at posBase. SetTipo chooses the texture as
 * the prefix plus scroll_1 to scroll_4 and leaves porDelante's texture as loaded. An optional mode
 * dims the ray while the selected character is near its centre.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SistemaFenlerexNamespace
{
    public class cGodRay : cPlano3DAnimado
    {
        public enum cTipo
        {
            s1,
            s2,
            s3,
            s4,
            porDelante
        };
        cBaseExtendida dBaseExtendida;

        /// <summary>
        /// Instance counter; only index 0 calls LoadAllFrames.
        /// </summary>
        static int _INDEX;
        int index;
        cTipo tipo;
        public Vector2 posBase;

        bool OcultarSiPersonajeDetras;

        public cGodRay(cBaseExtendida dBaseExtendida, Vector2 pos) : base(dBaseExtendida, "goodRay", pos, Vector2.One, 7, false)
        {
            NombreEspecial = "GodRay";
            this.index = _INDEX;
            _INDEX++;
            if (index == 0)
                this.LoadAllFrames();
            this.dBaseExtendida = dBaseExtendida;
            this.posBase = pos;
            drawingDistance = 4500;
        }

        /// <summary>
        /// Until this is called, tipo holds the enum default, s1.
        /// </summary>
        public void SetTipo(cTipo tipo, string prefix)
        {
            this.tipo = tipo;
            switch (tipo)
            {
                case cTipo.s1:
                    TextureNameWithManualSufix(prefix + "scroll_1");
                    break;
                case cTipo.s2:
                    TextureNameWithManualSufix(prefix + "scroll_2");
                    break;
                case cTipo.s3:
                    TextureNameWithManualSufix(prefix + "scroll_3");
                    break;
                case cTipo.s4:
                    TextureNameWithManualSufix(prefix + "scroll_4");
                    break;
                case cTipo.porDelante:
                    break;
            }
        }

        public override void Disable()
        {
            base.Disable();
        }

        /// <summary>
        /// Turns overlap dimming off and restores full opacity; the constructor does not call it.
        /// </summary>
        public void ResetElemento()
        {
            OcultarSiPersonajeDetras = false;
            Fading = 1;
        }

        public override void UpdateElemento()
        {
            Update(13);
            // Example: a camera Z of 500 gives 140 * (500 / 500) = 140, so s1 adds 652 to Y and s2
            // to s4 add 140 - 1224 = -1084.
            var offsetZ = (140f * (500 / dBase.ActualDrawingCamera.Position.Z));

            switch (tipo)
            {
                case cTipo.s1:
                    Position2D = posBase - dBaseExtendida.offsetScroll1 + (offsetZ + 512) * Vector2.UnitY;
                    break;
                case cTipo.s2:
                    Position2D = posBase - dBaseExtendida.offsetScroll2 + (offsetZ - 1024 - 200) * Vector2.UnitY;
                    break;
                case cTipo.s3:
                    Position2D = posBase - dBaseExtendida.offsetScroll3 + (offsetZ - 1024 - 200) * Vector2.UnitY;
                    break;
                case cTipo.s4:
                    Position2D = posBase - dBaseExtendida.offsetScroll4 + (offsetZ - 1024 - 200) * Vector2.UnitY;
                    break;
                case cTipo.porDelante:
                    Position2DX = posBase.X;
                    Position2DY = posBase.Y;
                    break;
            }

            if (OcultarSiPersonajeDetras)
            {
                var distancia = Vector2.Distance(Position2D, dBaseExtendida.PersonajeSeleccionadoActualmente.WorldPosition2D);
                // Overlap means the character is within half the ray's width. The fade stops at a
                // floor of 0.25 and recovers through IncrementarFading once the character moves
                // away.
                if (distancia < 0.5f * Scale2D.X)
                {
                    DecrementarFading(4);
                    if (Fading < 0.25f)
                        Fading = 0.25f;
                }
                else
                {
                    IncrementarFading(4);
                }
            }
        }
    }
}
