/*
 * Builds the scores screen from the levels' best scores: each world's score is summed from its
 * levels' ScoreRecord, and the total adds up the first NUM_MUNDOS_CON_PUNTUACION worlds. Update
 * fades the screen in or out, and Draw shows one row per world, then a total row and a best row.
 * The best total is held in PuntuacionMaxima, which LoadScoresFromDisk reads and SaveScoresInDisk
 * raises and writes, both through the same scores file.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// The scores screen: the score of each world (the sum of its levels' best scores), the
    /// current total and the best total ever reached, which is kept on disk across new games.
    /// </summary>
    public class cScoreManager
    {
        /// <summary>
        /// Only these first worlds count toward the total; any world past this index is never
        /// summed or shown.
        /// </summary>
        private const int NUM_MUNDOS_CON_PUNTUACION = cBaseExtendida.NUM_MUNDOS_REALES;

        private cBase dBase;
        public cBoton BotonBackScore;
        /// <summary>Best total score ever reached, kept in the scores file.</summary>
        public int PuntuacionMaxima;
        private cFondo fondoScore, fondoScoreSuperior, fondoFila;
        private cTexto2D textoFila;

        public cScoreManager(cBase dBase)
        {
            this.dBase = dBase;
            Vector2 centro = new Vector2(512, -384);
            fondoScore = new cFondo(dBase, "fondoScore", centro, new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos);
            fondoScoreSuperior = new cFondo(dBase, "fondoScoreSuperior", centro, new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos);
            fondoFila = new cFondo(dBase, "fondoBaseScore", centro, new Vector2(700, 60), cPrefijo.cTipoPrefijo.SinPrefijos);
            textoFila = new cTexto2D(dBase);
            BotonBackScore = new cBoton(dBase, "botonBack", new Vector2(935, -712), new Vector2(130, 65), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.Select, cPad.Select);
            // Starts fully faded out, so nothing draws until Update(true) raises the fading.
            Fading = 0;
        }

        /// <summary>
        /// Write-only: it pushes one fading value to every element, so all of them follow
        /// fondoScore's fading.
        /// </summary>
        private float Fading
        {
            set
            {
                fondoScore.Fading = value; fondoScoreSuperior.Fading = value; fondoFila.Fading = value;
                textoFila.Fading = value; BotonBackScore.Fading = value;
            }
        }

        /// <summary>Sum of the best scores of world indiceMundo's levels.</summary>
        public int GetPuntuacionMundo(int indiceMundo)
        {
            cBaseExtendida b = (cBaseExtendida)dBase;
            int suma = 0;
            // An index past the world list gives 0 instead of throwing.
            if (indiceMundo < b.ListaMundosTotal.Count)
            {
                for (int j = 0; j < b.ListaMundosTotal[indiceMundo].ListaNiveles.Count; j++)
                {
                    suma += b.ListaMundosTotal[indiceMundo].ListaNiveles[j].ScoreRecord;
                }
            }
            return suma;
        }

        public int GetPuntuacionTotal()
        {
            int suma = 0;
            for (int i = 0; i < NUM_MUNDOS_CON_PUNTUACION; i++)
            {
                suma += GetPuntuacionMundo(i);
            }
            return suma;
        }

        /// <summary>Fades the screen in while activo; then the back button returns to the level menu.</summary>
        public void Update(bool activo)
        {
            if (!activo)
            {
                fondoScore.DecrementarFading(4);
                // fondoScore is the only element faded directly; the others copy its value here.
                Fading = fondoScore.Fading;
                return;
            }
            fondoScore.IncrementarFading(4);
            Fading = fondoScore.Fading;
            // The back button only responds once the fade-in is complete.
            if (fondoScore.Fading >= 1 && BotonBackScore.GetPressed())
            {
                dBase.SubGame.VolverAMenuNiveles();
            }
        }

        public void Draw()
        {
            // Skips the total's computation and all drawing while the screen is invisible.
            if (fondoScore.Fading <= 0)
            {
                return;
            }
            fondoScore.Draw();
            int total = GetPuntuacionTotal();
            // With N scored worlds, i runs from 0 to N+1: rows 0..N-1 are worlds, row N is the
            // total and row N+1 is the best. Each row sits 70 units below the last, so row 0 is at
            // y -170 and row 2 is at -310.
            for (int i = 0; i <= NUM_MUNDOS_CON_PUNTUACION + 1; i++)
            {
                float y = -170 - 70 * i;
                fondoFila.Position2D = new Vector2(512, y);
                fondoFila.Draw();
                textoFila.Position2D = new Vector2(200, y + 15);
                if (i < NUM_MUNDOS_CON_PUNTUACION)
                {
                    textoFila.Texto = "World " + (i + 1) + ":  " + GetPuntuacionMundo(i);
                }
                else if (i == NUM_MUNDOS_CON_PUNTUACION)
                {
                    textoFila.Texto = "Total:  " + total;
                }
                else
                {
                    // Shows the larger value, so a current total above the stored best appears
                    // before it is saved.
                    textoFila.Texto = "Best:  " + System.Math.Max(total, PuntuacionMaxima);
                }
                textoFila.Draw();
            }
            // The upper background is drawn after the rows so it lies over them.
            fondoScoreSuperior.Draw();
            BotonBackScore.Draw();
        }

        /// <summary>Keeps the better of the stored best total and the current total.</summary>
        public void SaveScoresInDisk()
        {
            // The stored best can only rise: a lower total after a new game leaves it unchanged.
            PuntuacionMaxima = System.Math.Max(PuntuacionMaxima, GetPuntuacionTotal());
            dBase.EscribirFichero(dBase.ScoresFileNameBase + ".savegame", delegate(System.IO.BinaryWriter w)
            {
                w.Write(PuntuacionMaxima);
            });
        }

        public void LoadScoresFromDisk()
        {
            dBase.LeerFichero(dBase.ScoresFileNameBase + ".savegame", delegate(System.IO.BinaryReader r)
            {
                PuntuacionMaxima = r.ReadInt32();
            });
        }
    }
}
