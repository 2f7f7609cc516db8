/*
 * Each frame, Update places the button and reads input, and Draw shows the same state. Bloqueado
 * starts true, so nothing shows or reacts until the game clears it. Activado switches Update
 * between watching the button and watching OK and Back. The posted text lives in the sub-game, not
 * here.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// The Twitter button and panel: while not blocked the button opens the panel with the
    /// game's text; OK posts it through the posting service, Back closes the panel.
    /// </summary>
    public class cTwitterManager
    {
        private static readonly Vector2 POSICION_BOTON = new Vector2(130, -680);

        private cBase dBase;
        public bool Bloqueado = true;
        public bool Activado;
        /// <summary>Offset of the button from its place at the bottom left.</summary>
        public Vector2 Position2D;
        private cBoton botonTwitter;
        private cFondo fondoTwitter;
        private cTexto2D textoTwitter;

        public cTwitterManager(cBase dBase)
        {
            this.dBase = dBase;
            dBase.LoadTextureInDictionaryDirect("botonTwitter");
            dBase.LoadTextureInDictionaryDirect("fondoTwitter");
            botonTwitter = new cBoton(dBase, "botonTwitter", POSICION_BOTON, new Vector2(130, 65), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.X, cPad.X);
            fondoTwitter = new cFondo(dBase, "fondoTwitter", new Vector2(512, -384), new Vector2(700, 300), cPrefijo.cTipoPrefijo.SinPrefijos);
            textoTwitter = new cTexto2D(dBase);
            textoTwitter.Position2D = new Vector2(200, -300);
            // A default is set only when the game left the text empty; for example, a GamePrefix
            // of "Juego/" gives "Playing Juego", because TrimEnd drops the trailing slashes.
            if (dBase.SubGame.TextoAPostearEnTwitter == "")
            {
                dBase.SubGame.TextoAPostearEnTwitter = "Playing " + dBase.GamePrefix.TrimEnd('/');
            }
        }

        public void Update()
        {
            // The offset is applied before the Bloqueado check, so a position set while blocked is
            // already in place when the button reappears.
            botonTwitter.Position2D = POSICION_BOTON + Position2D;
            if (Bloqueado)
            {
                Activado = false;
                return;
            }
            // While closed, only the button is checked; a press opens the panel, and OK or Back
            // are read from the next update on.
            if (!Activado)
            {
                Activado = botonTwitter.GetPressed();
                return;
            }
            cInput input = dBase.Input;
            if (input.GetButtonPressedAS(cPad.botonEstandarOK) && !input.GetButtonPressedLS(cPad.botonEstandarOK))
            {
                // The game may rewrite the text here, so the posted text can differ from the one
                // the panel showed.
                dBase.SubGame.SetTextoAPostearEnTwitter();
                Twitter.ServicioTwitter.Publicar(dBase.SubGame.TextoAPostearEnTwitter);
                Activado = false;
                input.Reset(0.250f, 0.300f);
            }
            else if (input.GetButtonPressedAS(cPad.Select) && !input.GetButtonPressedLS(cPad.Select))
            {
                Activado = false;
                input.Reset(0.250f, 0.300f);
            }
        }

        /// <summary>The button while not blocked, and the panel with the text while open.</summary>
        public void Draw()
        {
            if (Bloqueado)
            {
                return;
            }
            botonTwitter.Draw();
            if (Activado)
            {
                fondoTwitter.Draw();
                // The text is rebuilt on every draw, so the panel follows any change the game
                // makes to it.
                textoTwitter.Texto = dBase.SubGame.TextoAPostearEnTwitter + "\n\nOK: post   Back: close";
                textoTwitter.Draw();
            }
        }
    }
}
