/*
 * Plays world 1 levels with the keys through Trabajos.Jugar and Trabajos.Andar. The tests cover
 * the pause menu's three choices, death returning the king to a checkpoint, the summary saving
 * records and opening the next level, and 1-1 played through the socket to the exit portal. Rey
 * and Intentos read the game afresh on every use, so they follow restarts and level changes.
 * Pausar pauses, waits for the pause background, and lets the key hold-off pass before the next
 * press.
 */
using System.Linq;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

namespace MainGame.Tests
{
    /// <summary>Playing a level with the keys: pause, death and checkpoints, the summary, and a level played through.</summary>
    [Collection("Juego")]
    public class TrabajoPartidaTests
    {
        readonly Juego juego;
        public TrabajoPartidaTests(Juego juego) { this.juego = juego; }

        /// <summary>
        /// NivelActual is read on each use, so after a restart or a new level this is the current
        /// level's king.
        /// </summary>
        cPersonajeConCola Rey { get { return juego.Base.NivelActual.PersonajeRey; } }

        /// <summary>
        /// numIntentosActual is read through its name; after one restart or one death it is 1.
        /// </summary>
        int Intentos { get { return (int)Juego.Campo(juego.Plugemon, "numIntentosActual"); } }

        void Pausar()
        {
            juego.Pulsar(2, Keys.Enter);
            Assert.True(juego.Pausado());
            Assert.True(juego.Hasta(() => juego.Fading("fondoPausa") >= 1, 20, false));
            juego.Frames(12, false); // the press that paused is held off for a quarter of a second
        }

        [Fact]
        public void LaPausaContinuaReiniciaElNivelYVuelveAlMenuDeNiveles()
        {
            juego.Jugar(0);
            float inicio = juego.En(() => Rey.Position2D.X);
            juego.Pulsar(20, Keys.W); // a shoulder walks too, with the stick centred
            // Twenty frames of the shoulder key must move the king more than 50 units.
            Assert.True(juego.En(() => Rey.Position2D.X) > inicio + 50);
            juego.Andar(Keys.Right, () => Rey.Position2D.X > inicio + 200);
            Pausar();
            var quieto = juego.En(() => Rey.Position2D);
            juego.Frames(20, false);
            // While paused, the king's position must not change over 20 frames.
            Assert.Equal(quieto, juego.En(() => Rey.Position2D));
            // Z continues the game.
            juego.Pulsar(2, Keys.Z);
            Assert.False(juego.Pausado());

            // Twelve frames pass before pausing again, so the next Enter is not held off.
            juego.Frames(12, false);
            Pausar();
            // In the pause menu, A restarts the level.
            juego.Pulsar(2, Keys.A);
            Assert.Equal("reiniciando", juego.EstadoPartida);
            Assert.True(juego.Hasta(() => juego.EstadoPartida == "moviendo", 400, false));
            // Precision 0 compares the two values rounded to whole units, so the king is back at
            // his starting X.
            Assert.Equal(inicio, juego.En(() => Rey.Position2D.X), 0);
            Assert.Equal(1, Intentos);

            Pausar();
            // In the pause menu, Tab leaves for the level menu.
            juego.Pulsar(2, Keys.Tab);
            Assert.Equal("menuNiveles", juego.Estado);
        }

        [Fact]
        public void AlMorirElReyElNivelVuelveAEmpezarDesdeElUltimoPuntoDeControl()
        {
            // Opens 1-1 and 1-2, then plays 1-2.
            juego.Progreso(1);
            juego.Jugar(1);
            var b = juego.Base;
            juego.Andar(Keys.Right, () => Rey.Position2D.X > 1750); // over the plugemon at 1600, in the air
            Assert.True(juego.Andar(Keys.Left, () => b.ListaCheckpointsRegistrados.Count > 0, 200)); // down onto the checkpoint at 2000
            // The last registered checkpoint is where the king must come back.
            var control = juego.En(() => b.ListaCheckpointsRegistrados.Last().Position2D);
            juego.Frames(20, false);
            juego.En(() => Rey.Matar(cPersonajeConCola.cTipoMuerte.pinchar, "pincho")); // as a spike kills
            // Matar starts the dying at once.
            Assert.True(Rey.Muriendo);
            Assert.True(juego.Hasta(() => juego.EstadoPartida == "reiniciando", 400, false));
            Assert.True(juego.Hasta(() => juego.EstadoPartida == "moviendo", 400, false));
            Assert.Equal(1, b.indiceNivelActual);
            // The king reappears within 100 units of the checkpoint. For example, a checkpoint at
            // 2000 allows 1900 to 2100.
            Assert.InRange(juego.En(() => Rey.Position2D.X), control.X - 100, control.X + 100);
            Assert.Equal(1, Intentos);
        }

        [Fact]
        public void AlSalirElReyElResumenGuardaLosRecordsAbreElSiguienteNivelYSigueEnEl()
        {
            // Only 1-1 is open, so 1-2 opening below is the summary's work.
            juego.Progreso(0);
            juego.Jugar(0);
            var b = juego.Base; var pg = juego.Plugemon; var n = juego.Niveles()[0];
            juego.Andar(Keys.Right, () => b.PuntosObtenidosEstaFase > 0); // one item
            juego.En(() => Rey.Liberar()); // as the exit portal frees the king
            Assert.True(juego.Hasta(() => juego.EstadoPartida == "resumen", 5, false));
            // tiempoActual is read as the summary appears and gives the expected time.
            float t = (float)Juego.Campo(pg, "tiempoActual");
            Assert.True(juego.Hasta(() => juego.EstadoPartida == "reiniciando", 200, false));

            // the summary's text, computed although the automatic summary keeps it off screen
            string texto = ((cTexto2D)Juego.Campo(pg, "contenedorTextoResumen")).Texto;
            // The time is whole seconds, a comma, and two-digit hundredths truncated. For example,
            // t = 12.345 gives "12,34".
            Assert.Equal("World 1-1\nTime: " + (int)t + "," + ((int)((t - (int)t) * 100)).ToString("00") + " s\nCaptured Items: 1 / " + n.NumItemsParaRecoger +
                "\nLevel Points: " + b.PuntosObtenidosEstaFase + "\nSCORE: " + n.ScoreRecord, texto);
            Assert.True(n.SeHaAcabadoAlgunaVez);
            // The record is in hundredths: 12.345 s is stored as 1234.
            Assert.Equal((int)(100 * t), n.TimeRecord);
            Assert.InRange(n.ScoreRecord, 1900, 2000);
            Assert.False(juego.Niveles()[1].GetBloqueado());
            // Closing 1-2 in memory and then loading the save shows that the unlock was written to
            // disk.
            juego.En(() => { juego.Niveles()[1].Bloqueado = 1; pg.LoadSaveGamesFromDisk(); });
            Assert.False(juego.Niveles()[1].GetBloqueado()); // and saved

            Assert.True(juego.Hasta(() => juego.EstadoPartida == "moviendo", 400, false));
            // After the summary, play continues in 1-2.
            Assert.Same(juego.Niveles()[1], b.NivelActual);
        }

        [Fact]
        public void ElReyAndaSaltaSeCargaConLosObjetosSobrecargaElEnchufeYSalePorElPortal()
        {
            juego.Progreso(0);
            juego.Jugar(0);
            var b = juego.Base;
            // The plugemons are the active characters other than the king, taken before play.
            var plugemons = juego.En(() => b.ListaPersonajesActivados.Where(p => !p.Rey).ToList());
            float x = juego.En(() => Rey.Position2D.X);
            Assert.True(juego.Andar(Keys.Right, () => b.PuntosObtenidosEstaFase > 0));
            Assert.True(juego.En(() => Rey.Position2D.X) > x + 300);
            // The first item collected is worth 25 points.
            Assert.Equal(25, b.PuntosObtenidosEstaFase);
            Assert.False(Rey.PuedeSobrecargar);
            Assert.True(juego.Andar(Keys.Right, () => Rey.PuedeSobrecargar)); // charged by the four charging items
            Assert.Equal(100, b.PuntosObtenidosEstaFase);

            juego.Pulsar(2, Keys.Z);
            juego.Frames(8, false);
            // Eight frames after the jump press, the king's Y has passed 200.
            Assert.True(juego.En(() => Rey.Position2D.Y) > 200);

            Assert.NotEmpty(plugemons);
            // Every plugemon starts enslaved.
            Assert.All(plugemons, p => Assert.True(p.Esclavizado));
            // jumps over the plugemon and the socket, or lands on the socket
            Assert.True(juego.Andar(Keys.Right, () => Rey.Position2D.X > 2300 || !plugemons[0].Esclavizado));
            // If the walk ended past the socket with the plugemons still enslaved, the king walks
            // back onto it.
            if (juego.En(() => plugemons[0].Esclavizado))
                Assert.True(juego.Andar(Keys.Left, () => !plugemons[0].Esclavizado, 200)); // back onto the overcharging socket
            // Overcharging the socket frees every plugemon.
            Assert.All(plugemons, p => Assert.False(p.Esclavizado));
            var enchufe = juego.En(() => ((System.Collections.IList)Juego.Campo(b.NivelActual, "dinamic_listaEnchufesSobrecargadores"))[0]);
            // The first overcharging socket's master portal is active once the plugemons are
            // freed.
            Assert.True(((cEnchufeSobrecargador)enchufe).PortalMaestro.Activado);
            juego.Frames(30, false); // the exit portal grows in before it takes the king

            Assert.True(juego.Andar(Keys.Right, () => juego.EstadoPartida == "resumen", 400, false)); // into the exit portal
            // The king was freed by the portal, which is how the summary started.
            Assert.True(Rey.Liberado);
        }
    }
}
