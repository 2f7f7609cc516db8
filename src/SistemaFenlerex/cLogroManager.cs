/*
 * Runs the game's achievements from earning to display to saving. Every frame Update calls each
 * achievement's Comprobar. When a check passes, Activar(true) calls back into MostrarObtencion,
 * which adds the achievement to a queue. Update then shows queued achievements one at a time, each
 * for a fixed time, and DrawObtencion draws the one showing. UpdateLista and Draw share
 * primeraFila, the index of the first visible row, and fade the list screen in and out by
 * following fondoLogros's fading. The save file stores one earned flag per achievement, by its
 * index in ListaLogros.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// The achievements: checks them every frame, shows each one earned on screen for a while,
    /// keeps them on disk and draws the achievements screen with its descriptions.
    /// </summary>
    public class cLogroManager
    {
        /// <summary>
        /// primeraFila never goes above ListaLogros.Count - 6, so with 10 achievements it ranges
        /// over 0..4.
        /// </summary>
        private const int FILAS_VISIBLES = 6;
        /// <summary>
        /// Milliseconds, compared with the sum of dBase.LastMilliseconds.
        /// </summary>
        private const float MS_OBTENCION_EN_PANTALLA = 3000;

        private cBase dBase;
        public List<cLogroGenerico> ListaLogros = new List<cLogroGenerico>();
        public cTexto2D TextoSumaPuntosLogros;
        public cBoton BotonBackLogros;
        private cFondo fondoLogros, fondoLogrosSuperior, fondoFila, fondoFilaDesb, fondoObtencion;
        private cTexto2D textoFila, textoObtencion;
        private Queue<cLogroGenerico> colaObtenidos = new Queue<cLogroGenerico>();
        /// <summary>
        /// Null when no banner is showing; msEnPantalla counts only while this is set.
        /// </summary>
        private cLogroGenerico logroEnPantalla;
        private float msEnPantalla;
        private int primeraFila;

        public cLogroManager(cBase dBase)
        {
            this.dBase = dBase;
            Vector2 centro = new Vector2(512, -384);
            fondoLogros = new cFondo(dBase, "fondoLogros", centro, new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos);
            fondoLogrosSuperior = new cFondo(dBase, "fondoLogrosSuperior", centro, new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos);
            fondoFila = new cFondo(dBase, "fondoBaseDescripcionLogro", centro, new Vector2(900, 80), cPrefijo.cTipoPrefijo.SinPrefijos);
            fondoFilaDesb = new cFondo(dBase, "fondoBaseDescripcionLogroDesb", centro, new Vector2(900, 80), cPrefijo.cTipoPrefijo.SinPrefijos);
            fondoObtencion = new cFondo(dBase, "fondoBaseLogroPorPantalla", new Vector2(512, dBase.AlturaLogrosEnPantalla), new Vector2(700, 90), cPrefijo.cTipoPrefijo.SinPrefijos);
            textoFila = new cTexto2D(dBase);
            textoObtencion = new cTexto2D(dBase);
            TextoSumaPuntosLogros = new cTexto2D(dBase);
            BotonBackLogros = new cBoton(dBase, "botonBack", new Vector2(935, -712), new Vector2(130, 65), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.Select, cPad.Select);
            // Starts hidden. Draw returns at once while fondoLogros.Fading is 0 or less.
            Fading = 0;
        }

        /// <summary>Fading of the achievements screen, shared by all its parts.</summary>
        private float Fading
        {
            set
            {
                // The banner parts fondoObtencion and textoObtencion are left out, so the list
                // screen's fading never hides a banner.
                fondoLogros.Fading = value; fondoLogrosSuperior.Fading = value; fondoFila.Fading = value;
                fondoFilaDesb.Fading = value; textoFila.Fading = value; TextoSumaPuntosLogros.Fading = value;
                BotonBackLogros.Fading = value;
            }
        }

        /// <summary>Checks the achievements not yet earned and times the one on screen.</summary>
        public void Update()
        {
            // An achievement earned inside this loop is queued at once, so the code below can put
            // it on screen in the same frame.
            for (int i = 0; i < ListaLogros.Count; i++)
            {
                ListaLogros[i].Comprobar();
            }
            if (logroEnPantalla != null)
            {
                msEnPantalla += dBase.LastMilliseconds;
                // When a banner's time is up, it is cleared here and the next one is taken below
                // in the same call, so queued banners follow with no empty frame. Two earned
                // together show for 3000 ms each, one after the other.
                if (msEnPantalla >= MS_OBTENCION_EN_PANTALLA)
                {
                    logroEnPantalla = null;
                }
            }
            if (logroEnPantalla == null && colaObtenidos.Count > 0)
            {
                logroEnPantalla = colaObtenidos.Dequeue();
                msEnPantalla = 0;
            }
        }

        /// <summary>Queues an earned achievement to be shown on screen.</summary>
        public void MostrarObtencion(cLogroGenerico logro)
        {
            colaObtenidos.Enqueue(logro);
        }

        /// <summary>
        /// The achievements screen fades in while activo; then the d-pad scrolls the list and the
        /// back button returns to the level menu.
        /// </summary>
        public void UpdateLista(bool activo)
        {
            // Summed on every call, even while fading out, so the points text always matches the
            // current flags.
            int total = 0, obtenidos = 0;
            for (int i = 0; i < ListaLogros.Count; i++)
            {
                total += ListaLogros[i].Puntos;
                obtenidos += ListaLogros[i].Activado ? ListaLogros[i].Puntos : 0;
            }
            TextoSumaPuntosLogros.Texto = obtenidos + " / " + total;
            if (!activo)
            {
                fondoLogros.DecrementarFading(4);
                Fading = fondoLogros.Fading;
                return;
            }
            fondoLogros.IncrementarFading(4);
            Fading = fondoLogros.Fading;
            // Scrolling and the back button are ignored until the fade-in reaches 1.
            if (fondoLogros.Fading < 1)
            {
                return;
            }
            // Pressed now but not in the last update makes one step per press, so holding the
            // d-pad doesn't repeat. With 8 achievements, primeraFila stops at 2, showing indices
            // 2..7.
            if (dBase.Input.GetButtonPressedAS(cPad.DPadDown) && !dBase.Input.GetButtonPressedLS(cPad.DPadDown) &&
                primeraFila + FILAS_VISIBLES < ListaLogros.Count)
            {
                primeraFila++;
            }
            if (dBase.Input.GetButtonPressedAS(cPad.DPadUp) && !dBase.Input.GetButtonPressedLS(cPad.DPadUp) && primeraFila > 0)
            {
                primeraFila--;
            }
            if (BotonBackLogros.GetPressed())
            {
                dBase.SubGame.VolverAMenuNiveles();
            }
        }

        /// <summary>The achievements screen: a row per achievement, earned ones on their own background.</summary>
        public void Draw()
        {
            if (fondoLogros.Fading <= 0)
            {
                return;
            }
            fondoLogros.Draw();
            // With fewer than six achievements, the Count bound alone ends the loop.
            for (int i = primeraFila; i < ListaLogros.Count && i < primeraFila + FILAS_VISIBLES; i++)
            {
                cLogroGenerico l = ListaLogros[i];
                float y = -170 - 90 * (i - primeraFila);
                // Every row reuses the same two backgrounds, so the position must be set before
                // each Draw.
                cFondo fondo = l.Activado ? fondoFilaDesb : fondoFila;
                fondo.Position2D = new Vector2(512, y);
                fondo.Draw();
                textoFila.Position2D = new Vector2(90, y + 15);
                // A hidden achievement that isn't earned yet shows "???", but its points still
                // show.
                textoFila.Texto = (l.Oculto && !l.Activado ? "???" : l.Descripcion) + "   " + l.Puntos;
                textoFila.Draw();
                l.DrawDescripcionExtended();
            }
            // Drawn after the rows so it is layered over them.
            fondoLogrosSuperior.Draw();
            TextoSumaPuntosLogros.Draw();
            BotonBackLogros.Draw();
        }

        /// <summary>The achievement being shown on screen, if any.</summary>
        public void DrawObtencion()
        {
            if (logroEnPantalla == null)
            {
                return;
            }
            // The height is read again on every draw, so changes to dBase.AlturaLogrosEnPantalla
            // take effect at once.
            fondoObtencion.Position2D = new Vector2(512, dBase.AlturaLogrosEnPantalla);
            fondoObtencion.Draw();
            textoObtencion.Position2D = new Vector2(200, dBase.AlturaLogrosEnPantalla + 15);
            textoObtencion.Texto = logroEnPantalla.Descripcion + "   +" + logroEnPantalla.Puntos;
            textoObtencion.Draw();
            logroEnPantalla.DrawObtencionExtended();
        }

        /// <summary>Writes the count and then each achievement's earned flag.</summary>
        public void SaveLogrosInDisk()
        {
            // The layout is an int count, then one bool per achievement in list order. A flag is
            // matched to its achievement only by position.
            dBase.EscribirFichero(dBase.LogrosFileNameBase + ".savegame", delegate(System.IO.BinaryWriter w)
            {
                w.Write(ListaLogros.Count);
                for (int i = 0; i < ListaLogros.Count; i++)
                {
                    w.Write(ListaLogros[i].Activado);
                }
            });
        }

        /// <summary>Marks earned, without showing them, the achievements the file holds as earned.</summary>
        public void LoadLogrosFromDisk()
        {
            dBase.LeerFichero(dBase.LogrosFileNameBase + ".savegame", delegate(System.IO.BinaryReader r)
            {
                // Entries past the end of ListaLogros are read and ignored. Achievements with no
                // entry keep their state. Loading never clears a flag that is already set.
                int n = r.ReadInt32();
                for (int i = 0; i < n; i++)
                {
                    bool activado = r.ReadBoolean();
                    if (activado && i < ListaLogros.Count)
                    {
                        // false means no banner is queued for achievements restored from the file.
                        ListaLogros[i].Activar(false);
                    }
                }
            });
        }
    }
}
