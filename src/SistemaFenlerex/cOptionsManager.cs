/*
 * Runs the options screen, with three rows: vibration, sound and deleting the saved game. Update
 * fades the screen in or out, moves the selection with the d-pad and changes the selected option
 * when OK is pressed. Draw builds the row texts from the current state on each call.
 * AplicarOpciones turns SonidoActivado into the global sound effect volume.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// The options screen: pad vibration, sound on or off, and wiping the saved game. The first
    /// two are kept in the last-profile settings file.
    /// </summary>
    public class cOptionsManager
    {
        /// <summary>
        /// Must match the number of texts in Draw and the cases in Update.
        /// </summary>
        private const int NUM_OPCIONES = 3;

        private cBase dBase;
        public cBoton BotonBackOptions;
        public bool SonidoActivado = true;
        private cFondo fondoOpciones, fondoOpcionesSuperior;
        private cTexto2D textoOpcion;
        private int opcionSeleccionada;
        /// <summary>
        /// Stops the save from being deleted twice in one visit. It is cleared whenever the screen
        /// is inactive, so a later visit can delete again.
        /// </summary>
        private bool partidaBorrada;

        public cOptionsManager(cBase dBase)
        {
            this.dBase = dBase;
            Vector2 centro = new Vector2(512, -384);
            fondoOpciones = new cFondo(dBase, "fondoOpciones", centro, new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos);
            fondoOpcionesSuperior = new cFondo(dBase, "fondoOpcionesSuperior", centro, new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos);
            textoOpcion = new cTexto2D(dBase);
            BotonBackOptions = new cBoton(dBase, "botonBack", new Vector2(935, -712), new Vector2(130, 65), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.Select, cPad.Select);
            Fading = 0;
        }

        private float Fading
        {
            set
            {
                fondoOpciones.Fading = value; fondoOpcionesSuperior.Fading = value; textoOpcion.Fading = value;
                BotonBackOptions.Fading = value;
            }
        }

        /// <summary>Applies the sound option to every sound effect.</summary>
        public void AplicarOpciones()
        {
            // SoundEffect.MasterVolume is global, so this is all or nothing, with no level in
            // between.
            SoundEffect.MasterVolume = SonidoActivado ? 1f : 0f;
        }

        /// <summary>
        /// Fades the screen in while activo; then the d-pad picks an option, OK changes it and
        /// the back button returns to the level menu.
        /// </summary>
        public void Update(bool activo)
        {
            if (!activo)
            {
                partidaBorrada = false;
                fondoOpciones.DecrementarFading(4);
                Fading = fondoOpciones.Fading;
                return;
            }
            fondoOpciones.IncrementarFading(4);
            Fading = fondoOpciones.Fading;
            // Input is ignored until the fade-in reaches 1.
            if (fondoOpciones.Fading < 1)
            {
                return;
            }
            cInput input = dBase.Input;
            if (input.GetButtonPressedAS(cPad.DPadDown) && !input.GetButtonPressedLS(cPad.DPadDown))
            {
                // Wraps from the last option to the first: (2 + 1) % 3 = 0.
                opcionSeleccionada = (opcionSeleccionada + 1) % NUM_OPCIONES;
            }
            if (input.GetButtonPressedAS(cPad.DPadUp) && !input.GetButtonPressedLS(cPad.DPadUp))
            {
                // Adding NUM_OPCIONES keeps the dividend non-negative, because C#'s % keeps the
                // dividend's sign. From 0 this gives (0 + 3 - 1) % 3 = 2.
                opcionSeleccionada = (opcionSeleccionada + NUM_OPCIONES - 1) % NUM_OPCIONES;
            }
            // Acts only on the update where OK goes down, so holding it toggles once.
            if (input.GetButtonPressedAS(cPad.botonEstandarOK) && !input.GetButtonPressedLS(cPad.botonEstandarOK))
            {
                switch (opcionSeleccionada)
                {
                    case 0:
                        // Only NuevaVibracion reads this flag, so a vibration already running is
                        // not stopped.
                        dBase.VibracionActivadaBotones = !dBase.VibracionActivadaBotones;
                        break;
                    case 1:
                        SonidoActivado = !SonidoActivado;
                        AplicarOpciones();
                        break;
                    case 2:
                        if (!partidaBorrada)
                        {
                            partidaBorrada = true;
                            dBase.SubGame.DeleteSaveGameAllData();
                        }
                        break;
                }
            }
            if (BotonBackOptions.GetPressed())
            {
                dBase.SubGame.VolverAMenuNiveles();
            }
        }

        public void Draw()
        {
            if (fondoOpciones.Fading <= 0)
            {
                return;
            }
            fondoOpciones.Draw();
            string[] textos =
            {
                "Vibration: " + (dBase.VibracionActivadaBotones ? "On" : "Off"),
                "Sound: " + (SonidoActivado ? "On" : "Off"),
                partidaBorrada ? "Saved game deleted" : "Delete saved game"
            };
            for (int i = 0; i < NUM_OPCIONES; i++)
            {
                // Row i sits at y = -250 - 90i, e.g. the third row at -430.
                textoOpcion.Position2D = new Vector2(300, -250 - 90 * i);
                textoOpcion.Texto = (i == opcionSeleccionada ? "> " : "  ") + textos[i];
                textoOpcion.Draw();
            }
            // Drawn after the rows so it is layered over them.
            fondoOpcionesSuperior.Draw();
            BotonBackOptions.Draw();
        }
    }
}
