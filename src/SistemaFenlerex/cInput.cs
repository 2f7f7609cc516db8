using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// The input of player one: the pad and the keyboard that stands in for it, read once per
    /// update, with this update's (AS) and the last update's (LS) state of every button.
    /// </summary>
    public class cInput
    {
        private cBase dBase;
        private GamePadState padActual, padAnterior;
        private KeyboardState tecladoActual, tecladoAnterior;
        private float tiempoBloqueoBotones = -1f;
        private float tiempoBloqueoStick = -1f;
        private float tiempoVibracion;

        public cInput(cBase dBase)
        {
            this.dBase = dBase;
        }

        /// <summary>
        /// Reads the pad and the keyboard for this update.
        /// </summary>
        public void Update()
        {
            this.Update(GamePad.GetState(PlayerIndex.One), Keyboard.GetState());
        }

        /// <summary>
        /// Takes the given states as this update's, runs down the holds of Reset and ends a
        /// vibration whose time is over.
        /// </summary>
        public void Update(GamePadState pad, KeyboardState teclado)
        {
            this.padAnterior = this.padActual;
            this.tecladoAnterior = this.tecladoActual;
            this.padActual = pad;
            this.tecladoActual = teclado;

            float segundos = this.dBase.LastMilliseconds / 1000f;
            this.tiempoBloqueoBotones -= segundos;
            this.tiempoBloqueoStick -= segundos;
            if (this.tiempoVibracion > 0f)
            {
                this.tiempoVibracion -= segundos;
                if (this.tiempoVibracion <= 0f) GamePad.SetVibration(PlayerIndex.One, 0f, 0f);
            }
        }

        /// <summary>
        /// True when the button is down in this update; false while Reset holds it off.
        /// </summary>
        public bool GetButtonPressedAS(cPad boton)
        {
            float bloqueo = boton.EsDelStickIzquierdo ? this.tiempoBloqueoStick : this.tiempoBloqueoBotones;
            if (bloqueo >= 0f) return false;
            return boton.EstaPulsado(this.padActual, this.tecladoActual);
        }

        /// <summary>
        /// True when the button was down in the last update.
        /// </summary>
        public bool GetButtonPressedLS(cPad boton)
        {
            return boton.EstaPulsado(this.padAnterior, this.tecladoAnterior);
        }

        /// <summary>
        /// The left stick, -1..1 on each axis with Y up; the arrow keys push it to its edges.
        /// Zero while Reset holds the stick off.
        /// </summary>
        public Vector2 GetLeftThumb()
        {
            if (this.tiempoBloqueoStick >= 0f) return Vector2.Zero;
            Vector2 stick = this.padActual.ThumbSticks.Left;
            if (this.tecladoActual.IsKeyDown(Keys.Left)) stick.X -= 1f;
            if (this.tecladoActual.IsKeyDown(Keys.Right)) stick.X += 1f;
            if (this.tecladoActual.IsKeyDown(Keys.Up)) stick.Y += 1f;
            if (this.tecladoActual.IsKeyDown(Keys.Down)) stick.Y -= 1f;
            return Vector2.Clamp(stick, -Vector2.One, Vector2.One);
        }

        /// <summary>
        /// Holds input off after a press, so that the press is not read again: the buttons for
        /// tiempoBotones seconds and the left stick (its directions and GetLeftThumb) for
        /// tiempoStick seconds. Reset(0, 0) holds them for the rest of this update only.
        /// </summary>
        public void Reset(float tiempoBotones, float tiempoStick)
        {
            this.tiempoBloqueoBotones = tiempoBotones;
            this.tiempoBloqueoStick = tiempoStick;
        }

        /// <summary>
        /// Vibrates the pad with the left and right motor strengths (0..1) for tiempo seconds,
        /// unless dBase.VibracionActivadaBotones is off.
        /// </summary>
        public void NuevaVibracion(float izquierdo, float derecho, float tiempo)
        {
            if (!this.dBase.VibracionActivadaBotones) return;
            GamePad.SetVibration(PlayerIndex.One, izquierdo, derecho);
            this.tiempoVibracion = tiempo;
        }

        /// <summary>
        /// True when Back went down in this update (the phone's back key).
        /// </summary>
        public bool BackApretadoEnPhone
        {
            get { return this.GetButtonPressedAS(cPad.Select) && !this.GetButtonPressedLS(cPad.Select); }
        }
    }
}
