/*
 * Drives the menus with the keys through the Trabajos helpers. Results are read from juego.Estado,
 * from the states recorded in juego.EstadosVistos, and from fields read by name. The tests cover
 * four things: a new profile against one that has played, the level selector and its closed
 * levels, the special menu's four screens, and trial mode's level limit with the purchase. Each
 * test starts from Progreso or AlMenuDeNiveles, so it does not depend on where the previous test
 * left the game.
 */
using System.Collections;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

namespace MainGame.Tests
{
    /// <summary>The game's menus, driven with the keys: continue or new game, the level menu and the special menu.</summary>
    [Collection("Juego")]
    public class TrabajoMenusTests
    {
        readonly Juego juego;
        public TrabajoMenusTests(Juego juego) { this.juego = juego; }

        [Fact]
        public void UnPerfilNuevoEmpiezaConElVideoYElNivel1_1YUnoQueHaJugadoEligeYContinua()
        {
            // Levels 1-1 to 1-3 are opened.
            juego.Progreso(2);
            var b = juego.Base; var pg = juego.Plugemon;
            // Marks the profile as never played, so Enter from press start goes to the story video
            // rather than the continue-or-new question.
            juego.En(() => b.EstePerfilYahaJugadoUnaPartida = false);
            juego.Pulsar(2, Keys.Escape); // back to press start, saving the progress
            // After Escape, the press start background is fully shown.
            Assert.Equal(1f, b.Common.fondoPressStart.Fading);
            juego.Frames(12, false);
            juego.Pulsar(2, Keys.Enter);
            Assert.Equal("videoHistoria", juego.Estado);
            juego.Frames(200, false);
            juego.Pulsar(2, Keys.Z); // before the video's minimum time OK does not skip it
            Assert.Equal("videoHistoria", juego.Estado);
            juego.Frames(180, false);
            // A second Z, 180 frames later, is accepted and skips the video.
            juego.Pulsar(2, Keys.Z);
            Assert.True(juego.Hasta(() => juego.Estado == "jugando", 100, false));
            // A new game starts at world 0, level 0, which is 1-1.
            Assert.Equal(new[] { 0, 0 }, new[] { b.indiceMundoActual, b.indiceNivelActual });
            Assert.True(b.EstePerfilYahaJugadoUnaPartida);
            Assert.True(juego.Niveles()[1].GetBloqueado()); // the new game wiped the saved progress

            // The profile has now played, so Escape saves this progress with 1-3 open.
            juego.Progreso(2);
            juego.Pulsar(2, Keys.Escape);
            // 1-3 is closed in memory only, so finding it open later shows that continuing reads
            // the save.
            juego.En(() => juego.Niveles()[2].Bloqueado = 1);
            juego.Frames(12, false); // only the save still has 1-3 open
            juego.Pulsar(2, Keys.Enter);
            juego.Frames(12, false);
            Assert.Equal("preguntarSiSeQuiereContinuarOEmpezarNuevaPartida", juego.Estado);
            // The highlighted choice is read from texture names: Right lights the reset option and
            // Left lights continue.
            juego.Pulsar(2, Keys.Right);
            Assert.Equal("fondoResetearPartidaActivo", juego.En(() => ((cFondo)Juego.Campo(pg, "fondoResetearPartida")).TextureName));
            juego.Pulsar(2, Keys.Left);
            Assert.Equal("fondoContinuarPartidaActivo", juego.En(() => ((cFondo)Juego.Campo(pg, "fondoContinuarPartida")).TextureName));
            // The count taken here lets Skip return only the states entered after Z.
            int visto = juego.EstadosVistos.Count;
            juego.Pulsar(2, Keys.Z);
            Assert.True(juego.Hasta(() => juego.Estado == "menuNiveles", 60, false));
            // Continuing passes through the world menu on its way to the level menu.
            Assert.Equal(new[] { "menuMundo", "menuNiveles" }, juego.EstadosVistos.Skip(visto));
            Assert.False(juego.Niveles()[2].GetBloqueado());
        }

        [Fact]
        public void ElMenuDeNivelesMueveLaSeleccionVuelveAtrasYSoloJuegaNivelesAbiertos()
        {
            juego.Progreso(2); // 1-1 to 1-3 open, 1-4 closed
            // Marks 1-1 as finished with every plugemon, so its button uses the finished-level
            // animation checked below.
            juego.En(() => { var n = juego.Niveles()[0]; n.AvisarDeQueSeHaAcabadoAlgunaVez(); n.PlugemonsRecord = n.NumPlugemonsTotal; });
            var b = juego.Base;
            juego.Pulsar(2, Keys.Right);
            juego.Frames(12, false);
            // One Right from 1-1 selects 1-2.
            Assert.Equal(1, b.indiceNivelActual);
            int visto = juego.EstadosVistos.Count;
            juego.Pulsar(2, Keys.Tab); // back: the world menu, which opens the level menu at its first level
            Assert.Equal(new[] { "menuMundo", "menuNiveles" }, juego.EstadosVistos.Skip(visto));
            Assert.Equal(0, b.indiceNivelActual);
            juego.Frames(12, false);
            for (int i = 0; i < 4; i++) { juego.Pulsar(2, Keys.Right); juego.Frames(12, false); }
            Assert.Equal(2, b.indiceNivelActual); // the selector stops before the closed 1-4

            // There is one button per level, in level order.
            var botones = (IList)Juego.Campo(juego.Plugemon, "ListaBotonesNiveles");
            Assert.StartsWith("faseTerminada", juego.En(() => ((cFondo)Juego.Campo(botones[0], "animacion")).TextureName));
            // The padlock's MaxFading is 0 on open 1-3 and 1 on closed 1-4.
            Assert.Equal(new[] { 0f, 1f }, new[] { ((cFondo)botones[2]).MaxFading, ((cFondo)botones[3]).MaxFading }); // the padlock
            Assert.Equal("1-3", ((cTexto2D)Juego.Campo(botones[2], "textoResumenNivel")).Texto);

            // Z plays the selected level, which is still 1-3.
            juego.Pulsar(2, Keys.Z);
            Assert.Equal("jugando", juego.Estado);
            Assert.Equal(2, b.indiceNivelActual);
        }

        [Fact]
        public void ElMenuEspecialAbreCreditosOpcionesLogrosYPuntuacionesYTabVuelve()
        {
            juego.AlMenuDeNiveles();
            juego.Pulsar(2, Keys.Q);
            // The special menu is taken as open once its offset reaches 512; AlMenuDeNiveles
            // treats -1024 or less as closed.
            Assert.True(juego.Hasta(() => ((Vector2)Juego.Campo(juego.Plugemon, "offsetMenuOpcionesEspeciales")).X >= 512, 30, false));
            // Screens are visited in menu order. Each Tab returns to the level menu with the
            // special menu still open, and Right then moves to the next entry.
            foreach (var pantalla in new[] { "creditos", "opciones", "logros", "score" })
            {
                juego.Pulsar(2, Keys.Z);
                Assert.Equal(pantalla, juego.Estado);
                juego.Frames(12, false);
                juego.Frames(1);
                juego.Pulsar(2, Keys.Tab);
                Assert.Equal("menuNiveles", juego.Estado);
                Assert.True(juego.MenuEspecial());
                juego.Frames(12, false);
                juego.Pulsar(2, Keys.Right);
            }
            // Tab with the special menu open and no screen shown closes the special menu.
            juego.Pulsar(2, Keys.Tab);
            Assert.False(juego.MenuEspecial());
        }

        [Fact]
        public void EnPruebaLosNivelesPasadoElLimiteSiguenCerradosYComprarNoLosAbreHastaQueLaGuiaDiceQueSePago()
        {
            juego.Progreso(8); // every level of world 1 open
            var b = juego.Base;
            // Six Rights, 12 frames apart, reach the furthest level the selector will allow.
            System.Action derecha = () => { for (int i = 0; i < 6; i++) { juego.Pulsar(2, Keys.Right); juego.Frames(12, false); } };
            derecha();
            Assert.Equal(PlugemonGame.NIVEL_MAXIMO_EN_TRIAL_MODE, b.indiceNivelActual);
            // At the trial limit, the purchase button and the trial-limit background are both
            // fully shown.
            Assert.Equal(new[] { 1f, 1f }, new[] { b.Common.botonPurchase.Fading, juego.Fading("fondoLimitacionTrial") });
            juego.Pulsar(2, Keys.V); // the purchase button
            juego.Frames(45, false); // the engine asks the guide once a second
            derecha();
            // Pressing purchase alone leaves the selector stopped at the same level.
            Assert.Equal(PlugemonGame.NIVEL_MAXIMO_EN_TRIAL_MODE, b.indiceNivelActual);
            Assert.Equal(1f, b.Common.botonPurchase.Fading);
            try
            {
                // With SimulateTrialMode off, the guide reports the game as bought.
                juego.En(() => Microsoft.Xna.Framework.GamerServices.Guide.SimulateTrialMode = false);
                Assert.True(juego.Hasta(() => b.Common.botonPurchase.Fading == 0, 90, false)); // the guide is asked within a second, then the button fades out
                derecha();
                // Index 8 is 1-9, the last level opened by Progreso(8).
                Assert.Equal(8, b.indiceNivelActual);
            }
            finally { juego.En(() => Microsoft.Xna.Framework.GamerServices.Guide.SimulateTrialMode = true); juego.Hasta(() => b.GuideIsTrialModeWithTimer, 90, false); }
        }
    }
}
