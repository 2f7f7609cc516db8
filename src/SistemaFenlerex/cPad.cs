using Microsoft.Xna.Framework.Input;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A button of the pad of player one, and the keys that stand in for it (the Keys table of
    /// the README lists them).
    /// </summary>
    public class cPad
    {
        public static readonly cPad botonEstandarOK = new cPad(Buttons.A, Keys.Z, Keys.Space);
        public static readonly cPad X = new cPad(Buttons.X, Keys.C);
        public static readonly cPad Y = new cPad(Buttons.Y, Keys.V);
        public static readonly cPad Start = new cPad(Buttons.Start, Keys.Enter);
        /// <summary>The pad's Back button.</summary>
        public static readonly cPad Select = new cPad(Buttons.Back, Keys.Tab);
        /// <summary>A keyboard key only: the hidden buttons use it.</summary>
        public static readonly cPad BackSpace = new cPad(0, Keys.Back);
        public static readonly cPad DPadLeft = new cPad(Buttons.DPadLeft, Keys.Left);
        public static readonly cPad DPadRight = new cPad(Buttons.DPadRight, Keys.Right);
        public static readonly cPad DPadUp = new cPad(Buttons.DPadUp, Keys.Up);
        public static readonly cPad DPadDown = new cPad(Buttons.DPadDown, Keys.Down);
        public static readonly cPad LeftShoulder = new cPad(Buttons.LeftShoulder, Keys.Q);
        public static readonly cPad RightShoulder = new cPad(Buttons.RightShoulder, Keys.W);
        public static readonly cPad LeftTrigger = new cPad(Buttons.LeftTrigger, Keys.A);
        public static readonly cPad RightTrigger = new cPad(Buttons.RightTrigger, Keys.S);
        public static readonly cPad LeftThumbstickLeft = new cPad(Buttons.LeftThumbstickLeft, Keys.Left);
        public static readonly cPad LeftThumbstickRight = new cPad(Buttons.LeftThumbstickRight, Keys.Right);
        public static readonly cPad RightThumbstickLeft = new cPad(Buttons.RightThumbstickLeft, Keys.J);
        public static readonly cPad RightThumbstickRight = new cPad(Buttons.RightThumbstickRight, Keys.L);
        public static readonly cPad RightThumbstickUp = new cPad(Buttons.RightThumbstickUp, Keys.I);
        public static readonly cPad RightThumbstickDown = new cPad(Buttons.RightThumbstickDown, Keys.K);
        /// <summary>The left stick pressed in (clicked).</summary>
        public static readonly cPad LeftStick = new cPad(Buttons.LeftStick, Keys.LeftShift);

        private readonly Buttons boton;
        private readonly Keys[] teclas;

        private cPad(Buttons boton, params Keys[] teclas)
        {
            this.boton = boton;
            this.teclas = teclas;
        }

        /// <summary>
        /// True for the left stick's directions, which cInput.Reset holds off for its own time.
        /// </summary>
        public bool EsDelStickIzquierdo
        {
            get { return this.boton == Buttons.LeftThumbstickLeft || this.boton == Buttons.LeftThumbstickRight; }
        }

        /// <summary>
        /// True when the pad button or one of its keys is down in these states.
        /// </summary>
        public bool EstaPulsado(GamePadState pad, KeyboardState teclado)
        {
            if (this.boton != 0 && pad.IsButtonDown(this.boton)) return true;
            foreach (Keys tecla in this.teclas)
            {
                if (teclado.IsKeyDown(tecla)) return true;
            }
            return false;
        }
    }
}
