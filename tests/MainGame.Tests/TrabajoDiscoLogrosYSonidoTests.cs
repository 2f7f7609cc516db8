/*
 * Three tests on the running game: what is saved and read back, one achievement earned in play,
 * and which music plays where. The save test sets profile flags, an achievement and a score, and
 * calls OnExiting as closing the program does. It then flips those values and calls the loaders
 * that run on start. The achievement test clears cLogro9, finishes 1-1 quickly, and checks that
 * the achievement is shown and that its points reach the achievements screen. The sound test loops
 * the silent instances, so IsPlaying holds from Play until Stop. Each test restores what it
 * changed in a finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

namespace MainGame.Tests
{
    /// <summary>What the game keeps on disk, its achievements, and its music and sounds, in the running game.</summary>
    [Collection("Juego")]
    public class TrabajoDiscoLogrosYSonidoTests
    {
        readonly Juego juego;
        /// <summary>
        /// These tests do not call Cargado here; each one starts with Progreso, whose
        /// AlMenuDeNiveles calls it.
        /// </summary>
        public TrabajoDiscoLogrosYSonidoTests(Juego juego) { this.juego = juego; }

        [Fact]
        public void AlCerrarElProgramaSeGuardanPerfilLogrosYPuntuacionesYAlArrancarSeLeen()
        {
            // Opens 1-1 to 1-3 and resets the other saved progress.
            juego.Progreso(2);
            var b = juego.Base; var pg = juego.Plugemon;
            var perfil = (cProfileManager)Juego.Campo(pg, "profileManager");
            // Single throws unless exactly one such achievement exists.
            var logro = pg.LogroManager.ListaLogros.OfType<cLogro13>().Single(); // one that no check earns
            int mejor = 0;
            try
            {
                juego.En(() =>
                {
                    // Each value is set to the opposite of what it is flipped to after the save,
                    // so the values read back show what the close wrote.
                    b.EstePerfilYahaJugadoUnaPartida = true; b.VibracionActivadaBotones = false; pg.OptionsManager.SonidoActivado = false;
                    Juego.PonerCampo(logro, "activado", true);
                    // 1500 on level 1-2's record gives the saved best score a known lower bound.
                    juego.Niveles()[1].ScoreRecord = 1500;
                    // The expected best is the larger of the stored maximum and the current total.
                    // For example, a maximum of 0 and a total of 1500 give 1500.
                    mejor = Math.Max(pg.ScoreManager.PuntuacionMaxima, pg.ScoreManager.GetPuntuacionTotal());
                    Juego.Llamar(juego.Game, "OnExiting", juego.Game, EventArgs.Empty); // the program closing
                    // Flipping every value after the save means that a loader which read nothing
                    // would leave these wrong values in place.
                    b.EstePerfilYahaJugadoUnaPartida = false; b.VibracionActivadaBotones = true; pg.OptionsManager.SonidoActivado = true;
                    Juego.PonerCampo(logro, "activado", false);
                    // Zeroing the maximum means only the loaded score can make it match mejor
                    // again.
                    pg.ScoreManager.PuntuacionMaxima = 0;
                    // what the next start reads
                    perfil.LeerUltimoPerfil();
                    pg.LogroManager.LoadLogrosFromDisk();
                    pg.ScoreManager.LoadScoresFromDisk();
                });
                Assert.Equal(new[] { true, false, false }, new[] { b.EstePerfilYahaJugadoUnaPartida, b.VibracionActivadaBotones, pg.OptionsManager.SonidoActivado });
                Assert.True(logro.Activado);
                // int.MaxValue leaves the range open above, so this only checks that the 1500
                // record was counted.
                Assert.InRange(mejor, 1500, int.MaxValue);
                Assert.Equal(mejor, pg.ScoreManager.PuntuacionMaxima);
            }
            finally
            {
                juego.En(() =>
                {
                    // AplicarOpciones applies the restored sound option.
                    // EstePerfilYahaJugadoUnaPartida stays true.
                    b.VibracionActivadaBotones = true; pg.OptionsManager.SonidoActivado = true; pg.OptionsManager.AplicarOpciones();
                    Juego.PonerCampo(logro, "activado", false);
                });
            }
        }

        [Fact]
        public void UnLogroSeCompruebaJugandoSeMuestraAlGanarseYSeListaConSusPuntos()
        {
            juego.Progreso(0);
            var lm = juego.Plugemon.LogroManager;
            var logro = lm.ListaLogros.OfType<cLogro9>().Single(); // each level of world 1 done within a minute
            juego.En(() =>
            {
                // Starts the achievement unearned so that only this play can earn it.
                Juego.PonerCampo(logro, "activado", false);
                // Records are in hundredths of a second, so 3000 means 30.00 s for levels 1-2
                // onward; 1-1's time comes from the play below.
                for (int i = 1; i < juego.Niveles().Count; i++) juego.Niveles()[i].TimeRecord = 3000;
            });
            // The total text is recomputed before play, so it holds the points without this
            // achievement.
            string antes = juego.En(() => { lm.UpdateLista(false); return lm.TextoSumaPuntosLogros.Texto; });
            juego.Jugar(0);
            juego.Frames(5, false);
            // Five frames into 1-1, the level is not yet done, so the achievement must still be
            // unearned.
            Assert.False(logro.Activado);
            juego.En(() => juego.Base.NivelActual.PersonajeRey.Liberar()); // out through the exit portal, within the minute
            Assert.True(juego.Hasta(() => logro.Activado, 200, false));
            // The check waits until this achievement is the one on screen.
            Assert.True(juego.Hasta(() => Juego.Campo(lm, "logroEnPantalla") == logro, 400, false)); // after any shown before it
            juego.Frames(1);

            // From the level menu, Q slides the special menu in. Two Rights move from credits past
            // options to achievements, and Z opens that screen.
            juego.AlMenuDeNiveles();
            juego.Pulsar(2, Keys.Q);
            Assert.True(juego.Hasta(() => ((Vector2)Juego.Campo(juego.Plugemon, "offsetMenuOpcionesEspeciales")).X >= 512, 30, false));
            juego.Pulsar(2, Keys.Right); juego.Pulsar(2, Keys.Right);
            juego.Pulsar(2, Keys.Z);
            Assert.Equal("logros", juego.Estado);
            juego.Frames(12, false);
            juego.Frames(1);
            // The text has the form "earned / total". For example, "30 / 300" with an achievement
            // worth 20 must become "50 / 300".
            var partes = antes.Split(" / ");
            Assert.Equal((int.Parse(partes[0]) + logro.Puntos) + " / " + partes[1], lm.TextoSumaPuntosLogros.Texto);
        }

        [Fact]
        public void SuenaLaMusicaDelMenuEnLosMenusLaDelNivelEnElNivelConSusPausasYLosEfectos()
        {
            juego.Progreso(1);
            var pg = juego.Plugemon; var b = juego.Base;
            // The sounds checked here are the menu music, the main level tracks and the sound of
            // changing level.
            var menu = (cSound)Juego.Campo(pg, "musicaMenu");
            var musicas = (List<cSound>)Juego.Campo(pg, "listaMusicasPrincipales");
            var cambio = (cSound)Juego.Campo(pg, "sonidoCambioDeNivel");
            var sonidos = musicas.Concat(new[] { menu, cambio }).ToList();
            // the silent placeholders end within milliseconds here: looped, each one plays from Play until Stop
            Func<cSound, SoundEffectInstance> instancia = s => (SoundEffectInstance)Juego.Campo(s, "instancia");
            // Every sound is stopped first, so each IsPlaying below reflects only what the game
            // starts afterwards.
            juego.En(() => sonidos.ForEach(s => { s.Stop(); instancia(s).IsLooped = true; }));
            try
            {
                juego.Frames(1, false);
                // One frame in the level menu is enough for the menu music to be playing, with no
                // level track.
                Assert.True(menu.IsPlaying);
                Assert.DoesNotContain(musicas, m => m.IsPlaying);
                juego.Pulsar(2, Keys.Left); // to 1-1, if not there
                juego.Frames(12, false);
                // The level-change sound is stopped so that its IsPlaying after the move comes
                // from that move alone.
                juego.En(() => cambio.Stop());
                juego.Pulsar(2, Keys.Right);
                Assert.Equal(1, b.indiceNivelActual);
                Assert.True(cambio.IsPlaying);
                juego.Frames(12, false);

                juego.Pulsar(2, Keys.Z);
                Assert.Equal("jugando", juego.Estado);
                Assert.Equal(1, b.IndiceMusicaNivelActual); // level 1-2's music
                Assert.False(menu.IsPlaying);
                // Only the second of the five tracks, the one for 1-2, plays.
                Assert.Equal(new[] { false, true, false, false, false }, musicas.Select(m => m.IsPlaying));
                juego.En(() => musicas[1].Stop()); // as the track ends
                juego.Frames(100, false);
                Assert.False(musicas[1].IsPlaying); // a pause of 4 to 8 s before it plays again
                // After the stop, the same track starts again within the wait.
                Assert.True(juego.Hasta(() => musicas[1].IsPlaying, 250, false));
            }
            finally { juego.En(() => sonidos.ForEach(s => { s.Stop(); instancia(s).IsLooped = false; })); }
        }
    }
}
