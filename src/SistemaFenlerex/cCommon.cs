using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Screens every game shares: the intro, the loading screen with its bar, press start, the
    /// insert-gamepad and guest notices and the purchase button of the trial.
    /// </summary>
    public class cCommon
    {
        private cBase dBase;
        private List<cFondo> listaFondosIntro = new List<cFondo>();
        private bool videoIntroduccionActivo = true;
        private bool esperandoPressStart;
        private bool gamepadConectadoAlgunaVez;

        public cFondo FondoCargando;
        public cFondo FondoCargandoBarra;
        public cTexto2D TextoLoadingEnJuegoEnCargaPrincipal;
        public cFondo fondoPressStart;
        public cFondo fondoInsertarGamepad;
        public cFondo fondoEresUnGuest;
        public cBoton botonPurchase;

        public cCommon(cBase dBase)
        {
            this.dBase = dBase;
            string[] texturas = { "fondoCargando", "fondoCargandoBarra", "fondoPressStart", "fondoInsertarGamepad",
                "fondoEresUnGuest", "botonPurchase", "texturaNegro" };
            for (int i = 0; i < texturas.Length; i++)
            {
                dBase.LoadTextureInDictionaryDirect(texturas[i]);
            }
            for (int i = 1; i <= dBase.SubGame.numFramesIntro; i++)
            {
                dBase.LoadTextureInDictionaryDirect("fondoIntro_" + i);
                listaFondosIntro.Add(new cFondo(dBase, "fondoIntro_" + i, new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos));
            }
            FondoCargando = new cFondo(dBase, "fondoCargando", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos);
            FondoCargandoBarra = new cFondo(dBase, "fondoCargandoBarra", new Vector2(-512, -384), new Vector2(1024, 24), cPrefijo.cTipoPrefijo.SinPrefijos);
            TextoLoadingEnJuegoEnCargaPrincipal = new cTexto2D(dBase);
            TextoLoadingEnJuegoEnCargaPrincipal.Position2D = new Vector2(400, -430);
            TextoLoadingEnJuegoEnCargaPrincipal.Texto = "";
            TextoLoadingEnJuegoEnCargaPrincipal.Fading = 0;

            fondoPressStart = new cFondo(dBase, "fondoPressStart", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos);
            fondoPressStart.Fading = 0;
            fondoInsertarGamepad = new cFondo(dBase, "fondoInsertarGamepad", new Vector2(512, -384), new Vector2(360, 45), cPrefijo.cTipoPrefijo.SinPrefijos);
            fondoInsertarGamepad.Fading = 0;
            fondoEresUnGuest = new cFondo(dBase, "fondoEresUnGuest", new Vector2(512, -740), new Vector2(360, 45), cPrefijo.cTipoPrefijo.SinPrefijos);
            fondoEresUnGuest.Fading = 0;
            botonPurchase = new cBoton(dBase, "botonPurchase", new Vector2(920, -715), new Vector2(170, 80), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.Y, cPad.Y);
            botonPurchase.Fading = 0;
        }

        /// <summary>True while the press-start screen shows at all.</summary>
        public bool FondoSafeAreaEnPantallaConAlgunFade
        {
            get { return fondoPressStart.Fading > 0; }
        }

        /// <summary>True while the press-start screen covers the game fully.</summary>
        public bool FondoSafeAreaEnPantallaConFadeMaximo
        {
            get { return fondoPressStart.Fading >= 1; }
        }

        /// <summary>Without the intro video the intro frames play once; with it, they hold until OK or Start.</summary>
        public void PararVideoIntroduccion()
        {
            videoIntroduccionActivo = false;
        }

        /// <summary>Whether the intro is over, given that its frames have all been shown.</summary>
        public bool IntroTerminada(bool framesAcabados)
        {
            return framesAcabados && (!videoIntroduccionActivo ||
                dBase.Input.GetButtonPressedAS(cPad.Start) || dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK));
        }

        public void MostrarTextoLoadingEnJuegoEnCargaPrincipal()
        {
            TextoLoadingEnJuegoEnCargaPrincipal.Fading = 1;
        }

        /// <summary>Shows the press-start screen until Start or OK is pressed.</summary>
        public void MostrarPressStart()
        {
            esperandoPressStart = true;
            fondoPressStart.Fading = 1;
        }

        /// <summary>Press start and the insert-gamepad notice (shown when a pad that was in goes out).</summary>
        public void Update()
        {
            if (esperandoPressStart)
            {
                if ((dBase.Input.GetButtonPressedAS(cPad.Start) && !dBase.Input.GetButtonPressedLS(cPad.Start)) ||
                    (dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK) && !dBase.Input.GetButtonPressedLS(cPad.botonEstandarOK)))
                {
                    esperandoPressStart = false;
                    dBase.Input.Reset(0.250f, 0.300f);
                }
            }
            else
            {
                fondoPressStart.DecrementarFading(4);
            }

            bool conectado = GamePad.GetState(PlayerIndex.One).IsConnected;
            gamepadConectadoAlgunaVez |= conectado;
            if (gamepadConectadoAlgunaVez && !conectado)
            {
                fondoInsertarGamepad.IncrementarFading(4);
            }
            else
            {
                fondoInsertarGamepad.DecrementarFading(4);
            }
        }

        /// <summary>
        /// While trial, the purchase button (faded in by the game) opens the marketplace offer.
        /// </summary>
        public void GestionarOpcionDeCompra()
        {
            if (dBase.GuideIsTrialModeWithTimer && botonPurchase.Fading >= 1 && botonPurchase.GetPressed())
            {
                Guide.ShowMarketplace(PlayerIndex.One);
            }
        }

        public void DrawIntro(int frame)
        {
            listaFondosIntro[frame].Draw();
        }

        public void DrawCarga()
        {
            FondoCargando.Draw();
            FondoCargandoBarra.Draw();
            TextoLoadingEnJuegoEnCargaPrincipal.Draw();
        }

        /// <summary>Press start over everything, and the insert-gamepad notice when the engine draws it.</summary>
        public void DrawPressStart()
        {
            fondoPressStart.Draw();
            if (dBase.AutoDibujadoFondoInsertarGamepad)
            {
                fondoInsertarGamepad.Draw();
            }
        }
    }
}
