/*
 * Tests of the engine base that run on the shared game after its constructor waits for loading to
 * end. Every test first keeps the state it touches (the save file's bytes, the content managers
 * and loading index, the achievement flag and capture count) and puts it back in a finally block,
 * because every test class in the collection drives the same running game. One test checks that
 * loading the save file overwrites better records held in memory, one drives the manual texture
 * preload one call per drawn frame, and one checks the hundred-capture achievement's threshold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using SistemaFenlerexNamespace;
using Xunit;

namespace MainGame.Tests
{
    /// <summary>The engine base's rules: the saves, the loading steps and the achievement checks.</summary>
    [Collection("Juego")]
    public class BaseTests
    {
        readonly Juego juego;
        /// <summary>
        /// Cargado makes the constructor wait until the state leaves "loading", so the worlds,
        /// levels and achievement manager the tests reach exist.
        /// </summary>
        public BaseTests(Juego juego) { this.juego = juego; juego.Cargado(); }

        [Fact]
        public void LaPartidaGuardadaVuelveAlCargarlaAunqueLoDeMemoriaSeaMejor()
        {
            var pg = juego.Plugemon;
            juego.En(() =>
            {
                var b = juego.Base;
                // listaMundos is private, so it is read by reflection; the test uses the first
                // world's levels.
                var niveles = ((cMundoPlugemonGenerico)((IList)Juego.Campo(pg, "listaMundos"))[0]).ListaNiveles;
                string ruta = b.GetRutaFicheroGuardado(b.SaveGameFileNameBase + ".savegame");
                // Saving before any change makes sure the file exists, so its bytes can be kept
                // and written back at the end.
                pg.SaveSaveGamesInDisk();
                byte[] original = File.ReadAllBytes(ruta);
                try
                {
                    var n = (cNivelPlugemonGenerico)niveles[2];
                    // Resetting first makes the second save hold level 5 in its reset state, which
                    // the later load must bring back.
                    pg.ResetAllSaveGameData();
                    n.Desbloquear(); n.AvisarDeQueSeHaAcabadoAlgunaVez();
                    n.TimeRecord = 4000; n.PlugemonsRecord = 2; n.ScoreRecord = 900;
                    b.NumPlugemonCapturadosDesdeElPrincipio = 7;
                    // This is the save the load below must return.
                    pg.SaveSaveGamesInDisk();

                    // Every value set from here on beats the saved one (less time, more plugemons,
                    // a higher score, more captures), so a load that kept the better of file and
                    // memory would fail the asserts.
                    n.TimeRecord = 1000; n.PlugemonsRecord = 5; n.ScoreRecord = 5000;
                    b.NumPlugemonCapturadosDesdeElPrincipio = 50;
                    var otro = (cNivelPlugemonGenerico)niveles[5];
                    otro.Desbloquear(); otro.AvisarDeQueSeHaAcabadoAlgunaVez(); otro.ScoreRecord = 300;
                    pg.LoadSaveGamesFromDisk();

                    Assert.Equal(new object[] { false, true, 4000, 2, 900 }, new object[] { n.GetBloqueado(), n.SeHaAcabadoAlgunaVez, n.TimeRecord, n.PlugemonsRecord, n.ScoreRecord });
                    // Level 5 was changed only after the save, so the load must undo all of it:
                    // locked, never finished, the default time record and a score of 0.
                    Assert.Equal(new object[] { true, false, cNivelPlugemonGenerico.DEFAULT_TIME_RECORD, 0 }, new object[] { otro.GetBloqueado(), otro.SeHaAcabadoAlgunaVez, otro.TimeRecord, otro.ScoreRecord });
                    Assert.Equal(7, b.NumPlugemonCapturadosDesdeElPrincipio);
                }
                finally
                {
                    // Writing the kept bytes back and loading them again returns the shared game
                    // to the records it had before the test.
                    File.WriteAllBytes(ruta, original);
                    pg.LoadSaveGamesFromDisk();
                }
            });
        }

        [Fact]
        public void LaCargaAvanzaUnPasoPorDibujoHastaTenerLosFramesDeCadaHoja()
        {
            juego.En(() =>
            {
                var b = juego.Base; var game = juego.Game;
                // Both managers are kept so the finally block can swap them back.
                ContentManager contenido = game.Content, actual = b.ActualContentManager;
                // A fresh manager on the same root makes the preload read the sheets anew, not
                // from what game.Content already holds.
                var temporal = new ContentManager(game.Services, contenido.RootDirectory);
                // The loading index, the caption's fading and the bar position are kept here and
                // restored in the finally block.
                object indice = Juego.Campo(b, "indexCarga");
                float fadingTexto = b.Common.TextoLoadingEnJuegoEnCargaPrincipal.Fading;
                Vector2 barra = b.Common.FondoCargandoBarra.Position2D;
                // Every sheet in the folder is loaded except Botones sheets of other languages:
                // with the suffix "_en", "Botones_en" is kept and "Botones_es" is dropped.
                var hojas = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, contenido.RootDirectory, "Plugemon/Spritesheet"), "*.xnb")
                    .Select(Path.GetFileNameWithoutExtension).Where(h => !h.StartsWith("Botones") || h == "Botones" + cPrefijo.GetSufixAuto())
                    .Select(h => temporal.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/" + h)).ToList();
                // the frames of the game's language and those of no language
                var frames = hojas.SelectMany(h => h.Names).Where(n => n.EndsWith(cPrefijo.GetSufixAuto()) || !new[] { "_en", "_es", "_fr" }.Any(n.EndsWith)).ToList();
                // Textures taken out below, kept so they can be put back if the preload does not
                // make them again.
                var viejas = new Dictionary<string, Texture2D>();
                try
                {
                    // Each existing frame is removed, so the asserts can only pass if the preload
                    // creates it.
                    foreach (var n in frames.Where(b.ExisteTextura)) { viejas[n] = b.GetTexture(n); b.RemoveTextureFromDictionary(n); }
                    game.Content = temporal; b.ActualContentManager = contenido;
                    // An index of 0 starts the loading again from its first step.
                    Juego.PonerCampo(b, "indexCarga", 0);
                    b.SubGame.NuevoDraw = false;
                    // With no new draw, thirty calls must all return false and, as the next assert
                    // checks, load none of the frames.
                    for (int i = 0; i < 30; i++) Assert.False(b.PreloadAllTexturesInDictionaryManual());
                    Assert.DoesNotContain(frames, b.ExisteTextura);
                    int pasos = 0;
                    // Each loop marks one new draw and calls once; the count stops at 100 so a
                    // preload that never ends fails the range check instead of hanging.
                    do { b.SubGame.NuevoDraw = true; pasos++; } while (!b.PreloadAllTexturesInDictionaryManual() && pasos < 100);
                    // At least two steps means the work is split over several draws, and under 100
                    // means it came to an end.
                    Assert.InRange(pasos, 2, 99);
                    // Once done, a further call keeps returning true.
                    Assert.True(b.PreloadAllTexturesInDictionaryManual());
                    foreach (var h in hojas)
                        foreach (var n in h.Names.Intersect(frames))
                        {
                            Assert.True(b.ExisteTextura(n), "missing frame " + n);
                            var t = b.GetTexture(n); var r = h.SourceRectangle(n);
                            Assert.False(t.IsDisposed, n);
                            // Each frame becomes a texture of its own, sized as its source
                            // rectangle in the sheet.
                            Assert.Equal((r.Width, r.Height), (t.Width, t.Height));
                        }
                }
                finally
                {
                    game.Content = contenido; b.ActualContentManager = actual;
                    Juego.PonerCampo(b, "indexCarga", indice);
                    // A frame goes back only where the preload left no texture under its name.
                    foreach (var v in viejas) if (!b.ExisteTextura(v.Key)) b.LoadTextureInDictionaryDirectDandoTexturaySuNombreManualmente(v.Key, v.Value);
                    b.Common.TextoLoadingEnJuegoEnCargaPrincipal.Fading = fadingTexto;
                    b.Common.FondoCargandoBarra.Position2D = barra;
                    temporal.Unload();
                }
            });
        }

        [Fact]
        public void ElLogroDeLosCienPlugemonsSeActivaAlLlegarACienYNoAntes()
        {
            var b = juego.Base;
            // Single also checks that the manager holds exactly one cLogro4.
            var logro = juego.En(() => b.SubGame.LogroManager.ListaLogros.OfType<cLogro4>().Single());
            int capturados = b.NumPlugemonCapturadosDesdeElPrincipio;
            // The flag is private, so it is read by reflection and restored at the end.
            object activado = Juego.Campo(logro, "activado");
            try
            {
                // the manager's check of each update, run on its own: a new game's first update zeroes the count
                juego.En(() => { Juego.PonerCampo(logro, "activado", false); b.NumPlugemonCapturadosDesdeElPrincipio = 99; b.SubGame.LogroManager.Update(); });
                Assert.False(logro.Activado);
                juego.En(() => { b.NumPlugemonCapturadosDesdeElPrincipio = 100; b.SubGame.LogroManager.Update(); });
                // The Update at exactly 100 turns it on.
                Assert.True(logro.Activado);
            }
            finally { juego.En(() => { b.NumPlugemonCapturadosDesdeElPrincipio = capturados; Juego.PonerCampo(logro, "activado", activado); }); }
        }
    }
}
