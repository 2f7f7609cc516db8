using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Sprite that stands for a pad button: it reports a press of either of its two buttons.
    /// </summary>
    public class cBoton : cFondo
    {
        private cPad pad1;
        private cPad pad2;

        /// <summary>Creates the button sprite; pad1 and pad2 are the buttons that press it.</summary>
        public cBoton(cBase dBase, string textureName, Vector2 pos, Vector2 sca, cPrefijo.cTipoPrefijo tipoPrefijo, cPad pad1 = null, cPad pad2 = null)
            : base(dBase, textureName, pos, sca, tipoPrefijo)
        {
            this.pad1 = pad1;
            this.pad2 = pad2;
        }

        /// <summary>True on the update in which either button went down (pressed now, not last update).</summary>
        public bool GetPressed()
        {
            return this.RecienApretado(pad1) || this.RecienApretado(pad2);
        }

        private bool RecienApretado(cPad pad)
        {
            return pad != null && dBase.Input.GetButtonPressedAS(pad) && !dBase.Input.GetButtonPressedLS(pad);
        }
    }
}
