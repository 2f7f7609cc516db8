using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

namespace MainGame.Tests
{
    /// <summary>
    /// Ways through the running game that the job tests share: each one drives the game with the keys
    /// from wherever the last test left it, as a player would.
    /// </summary>
    public static class Trabajos
    {
        public static List<cNivelPlugemonGenerico> Niveles(this Juego j) { return j.Base.ListaMundosTotal[0].ListaNiveles; }

        public static bool Pausado(this Juego j) { return (bool)Juego.Campo(j.Plugemon, "juegoPausado"); }

        public static bool MenuEspecial(this Juego j) { return (bool)Juego.Campo(j.Plugemon, "mirandoMenuOpcionesEspeciales"); }

        /// <summary>The fading of one of PlugemonGame's backgrounds or buttons.</summary>
        public static float Fading(this Juego j, string fondo) { return ((cFondo)Juego.Campo(j.Plugemon, fondo)).Fading; }

        /// <summary>Goes to the level menu and leaves world 1 with its levels up to nivel (0-based) open and the rest closed.</summary>
        public static void Progreso(this Juego j, int nivel)
        {
            j.AlMenuDeNiveles();
            j.En(() =>
            {
                j.Plugemon.ResetAllSaveGameData();
                for (int i = 0; i <= nivel; i++) j.Niveles()[i].Desbloquear();
            });
            j.Frames(15, false); // the menu moves the selector off a level now closed
        }

        /// <summary>From wherever the game is, with the keys, to world 1's level menu, settled and taking input.</summary>
        public static void AlMenuDeNiveles(this Juego j)
        {
            j.Cargado();
            var b = j.Base;
            for (int i = 0; i < 60; i++)
            {
                string e = j.Estado;
                if (b.Common.fondoPressStart.Fading > 0)
                {
                    j.Pulsar(2, Keys.Enter);
                    j.Hasta(() => b.Common.fondoPressStart.Fading <= 0, 40, false);
                }
                else if (e == "preguntarSiSeQuiereContinuarOEmpezarNuevaPartida") { j.Frames(12, false); j.Pulsar(2, Keys.Left); j.Pulsar(2, Keys.Z); }
                else if (e == "videoHistoria")
                {
                    j.Teclas(true, Keys.Z);
                    j.Hasta(() => j.Estado != "videoHistoria", 500, false);
                    j.Teclas(false, Keys.Z);
                }
                else if (e == "jugando" && j.Pausado() && j.Fading("fondoPausa") >= 1) j.Pulsar(2, Keys.Tab);
                else if (e == "jugando" && j.EstadoPartida == "moviendo" && b.AlgunaAyudaActivada) j.Pulsar(2, Keys.Z);
                else if (e == "jugando" && j.EstadoPartida == "moviendo" && !j.Pausado()) j.Pulsar(2, Keys.Enter);
                else if (e == "creditos" || e == "opciones" || e == "logros" || e == "score") j.Pulsar(2, Keys.Tab);
                else if (e == "menuNiveles" && j.MenuEspecial()) j.Pulsar(2, Keys.Tab);
                else if (e == "menuNiveles" && j.Fading("botonBackSeleccionNiveles") >= 1 && b.indiceMundoActual == 0 &&
                         ((Vector2)Juego.Campo(j.Plugemon, "offsetMenuOpcionesEspeciales")).X <= -1024) break;
                j.Frames(10, false);
            }
            Assert.Equal("menuNiveles", j.Estado);
            j.Frames(1);
        }

        /// <summary>
        /// Walks the selected character with the arrow key until llegado holds (asked on the game's thread), jumping
        /// when something stops it (unless told not to) and closing help texts; says whether it arrived.
        /// </summary>
        public static bool Andar(this Juego j, Keys flecha, Func<bool> llegado, int max = 800, bool saltar = true)
        {
            var b = j.Base;
            float x = float.NaN;
            j.Teclas(true, flecha);
            try
            {
                for (int i = 0; i < max && !j.En(llegado); i += 5)
                {
                    float ahora = j.En(() => b.PersonajeSeleccionadoActualmente.Position2D.X);
                    if (b.AlgunaAyudaActivada || saltar && Math.Abs(ahora - x) < 5) j.Pulsar(2, Keys.Z);
                    x = ahora;
                    j.Frames(5, false);
                }
                return j.En(llegado);
            }
            finally { j.Teclas(false, flecha); }
        }

        /// <summary>From the level menu, moves the selector to level nivel (0-based) and plays it until the king is under control.</summary>
        public static void Jugar(this Juego j, int nivel)
        {
            j.AlMenuDeNiveles();
            var b = j.Base;
            for (int i = 0; i < 40 && b.indiceNivelActual != nivel; i++)
            {
                j.Pulsar(2, b.indiceNivelActual < nivel ? Keys.Right : Keys.Left);
                j.Frames(12, false);
            }
            Assert.Equal(nivel, b.indiceNivelActual);
            j.Pulsar(2, Keys.Z);
            Assert.True(j.Hasta(() => j.EstadoPartida == "moviendo", 600, false), j.Estado + " " + j.EstadoPartida);
        }
    }
}
