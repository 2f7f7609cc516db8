/*
 * A spring pad. Its animation plays to the end and waits there, and while at the end it looks for
 * a character within 0.65 times its width (58.5 units at the default 90). A found character
 * restarts the animation, which blocks further launches until it ends. The character is then
 * launched along the pad's facing with its run-up and jump counters reset, together with a
 * vibration and a sound.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cMuelle : cPlano3DAnimado
    {
        private const int SALTO_MAXIMO = 900;
        private const int SALTO_MINIMO = 400;

        private static int INDICE_CLASE = 0;
        public int index;
        cBaseExtendida dBaseExtendida;
        cPersonajeConCola personaje;

        private static cSound sonidoMuelle;

        public cMuelle(cBaseExtendida dBaseExtendida, Vector2 pos, float grados)
            : base(dBaseExtendida, "muelle", pos, 90 * Vector2.One, 11, false)
        {
            NombreEspecial = "Muelle";
            index = INDICE_CLASE;
            INDICE_CLASE++;
            // The static counter numbers each spring, and only the first one loads the shared
            // frames.
            if (index == 0)
            {
                LoadAllFrames();
            }
            this.dBaseExtendida = dBaseExtendida;

            Grados = grados;
            // Starting on the end frame means a new spring is armed from its first update.
            ForceEnd();

            if (sonidoMuelle == null)
            {
                sonidoMuelle = new cSound(dBase, "sonidoMuelle", false);
            }

            ResetElemento();

        }

        public override void Disable()
        {
            base.Disable();
        }

        #region getterSetter

        public float Grados
        {
            // Write-only. Degrees are converted to radians, so 90 gives PiOver2.
            set { this.PlaneRotation = MathHelper.ToRadians(value); }
        }

        #endregion
        public void ResetElemento()
        {
            ForceEnd();
        }
        public override void UpdateElemento()
        {
            
            UpdateUntilEnd(40);

            if (EndState)
            {

                personaje = dBaseExtendida.GetPersonajeEnPosicionYRadio(Position2D, 0.65f * Scale2D.X);
                if (personaje != null)
                {
                    Reset();
                    // The launch direction is the pad rotation turned a quarter turn, with the X
                    // component mirrored after conversion.
                    float angulo = PlaneRotation + MathHelper.PiOver2;


                    Vector2 dir = cFunctions.AngleToV2(angulo);
                    dir.X = -dir.X;

                    float velocidad = 1.3f * personaje.Velocity.Length();
                    if (velocidad > SALTO_MAXIMO) velocidad = SALTO_MAXIMO;
                    if (velocidad < SALTO_MINIMO) velocidad = SALTO_MINIMO;

                    personaje.ResetearCarrerilla();
                    personaje.ResetearContadorSaltos();
                    personaje.Lanzar(dir, SALTO_MINIMO,true,cPersonajeConCola.VALOR_MOVIMIENTO_HORIZONTAL_AEREO_MUELLE);
                    dBaseExtendida.Input.NuevaVibracion(0.3f, 0.3f, 0.3f);
                    sonidoMuelle.Play();
                }
            }
        }



    }
}
