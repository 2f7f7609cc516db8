using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using FarseerPhysics.Dynamics;
using MainNamespace;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

namespace MainGame.Tests
{
    /// <summary>
    /// Runs the one game of the test run on its own thread, as the program does (one GraphicsDevice, and the
    /// game's static pools, live once per process). Tests step it frame by frame and press keys through the
    /// keyboard that MonoGame reads.
    /// </summary>
    public sealed class Juego : IDisposable
    {
        readonly BlockingCollection<Action> cola = new BlockingCollection<Action>();
        readonly Thread hilo;
        public readonly string CarpetaPartidas = Path.Combine(Path.GetTempPath(), "plugemon-tests-" + Guid.NewGuid().ToString("N"));
        public MainNamespace.MainGame Game;
        public readonly List<string> EstadosVistos = new List<string>();
        /// <summary>What the start showed, a line each time it changed until the game began: phase|caption|bar X|press start's fading.</summary>
        public readonly List<string> ArranqueVisto = new List<string>();

        public Juego()
        {
            Environment.SetEnvironmentVariable("PLUGEMON_SAVE_DIR", CarpetaPartidas);
            hilo = new Thread(() => { foreach (var a in cola.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            hilo.Start();
            En(() => { Game = new MainNamespace.MainGame(); Game.RunOneFrame(); });
        }

        public PlugemonGame Plugemon { get { return (PlugemonGame)Campo(Game, "PlugemonGame"); } }
        public cBaseExtendida Base { get { return (cBaseExtendida)Plugemon.dBase; } }
        public string Estado { get { return Campo(Plugemon, "estadoJuegoActual").ToString(); } }
        public string EstadoPartida { get { return Campo(Plugemon, "estadoPartidaActual").ToString(); } }

        /// <summary>Runs f on the game's thread and waits for it.</summary>
        public T En<T>(Func<T> f)
        {
            T r = default(T); Exception e = null;
            using (var hecho = new ManualResetEventSlim())
            {
                cola.Add(() => { try { r = f(); } catch (Exception x) { e = x; } hecho.Set(); });
                hecho.Wait();
            }
            if (e != null) throw new Exception("on the game thread", e);
            return r;
        }

        public void En(Action a) { En<bool>(() => { a(); return true; }); }

        /// <summary>
        /// Runs prueba on the game's thread in a world of its own with the game's gravity, swapped in for the
        /// game's world while it runs, so the level's bodies neither move nor meet the test's.
        /// </summary>
        public void EnMundoPropio(Action<cBaseExtendida> prueba)
        {
            En(() =>
            {
                var b = Base; var mundo = b.World;
                b.World = new World(mundo.Gravity);
                try { prueba(b); } finally { b.World = mundo; }
            });
        }

        /// <summary>Runs n frames of the game (update, and draw unless told not to), noting every game state it passes.</summary>
        public void Frames(int n, bool dibujar = true)
        {
            En(() =>
            {
                for (int i = 0; i < n; i++)
                {
                    // exactly one update of TargetElapsedTime a frame, however long the test took since the last one
                    PonerCampo(Game, "_accumulatedElapsedTime", Game.TargetElapsedTime);
                    PonerCampo(Game, "_previousTicks", ((System.Diagnostics.Stopwatch)Campo(Game, "_gameTimer")).Elapsed.Ticks);
                    if (!dibujar) Game.SuppressDraw();
                    Game.RunOneFrame();
                    if (Campo(Game, "PlugemonGame") != null)
                    {
                        string e = Estado;
                        if (EstadosVistos.Count == 0 || EstadosVistos[EstadosVistos.Count - 1] != e) EstadosVistos.Add(e);
                        var c = Base.Common;
                        string a = Campo(Plugemon, "faseActual") + "|" + c.TextoLoadingEnJuegoEnCargaPrincipal.Texto + "|" + c.FondoCargandoBarra.Position2D.X + "|" + c.fondoPressStart.Fading;
                        if (ArranqueVisto.Count == 0 || !ArranqueVisto[ArranqueVisto.Count - 1].StartsWith("juego") && ArranqueVisto[ArranqueVisto.Count - 1] != a) ArranqueVisto.Add(a);
                    }
                }
            });
        }

        /// <summary>Runs frames (drawn unless told not to) until the condition holds, at most max frames; says whether it came to hold.</summary>
        public bool Hasta(Func<bool> condicion, int max, bool dibujar = true)
        {
            for (int i = 0; i < max; i++)
            {
                if (En(condicion)) return true;
                Frames(1, dibujar);
            }
            return En(condicion);
        }

        /// <summary>Holds the keys down for the given frames (not drawn), then lets them go for one drawn frame.</summary>
        public void Pulsar(int frames, params Keys[] teclas)
        {
            Teclas(true, teclas);
            Frames(frames, false);
            Teclas(false, teclas);
            Frames(1);
        }

        /// <summary>Puts the keys down (or lets them go) in the keyboard that MonoGame reads.</summary>
        public void Teclas(bool abajo, params Keys[] teclas)
        {
            var lista = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            En(() => { foreach (var t in teclas) { lista.Remove(t); if (abajo) lista.Add(t); } });
        }

        /// <summary>Waits for the loading to end, so the game's lists, levels and managers exist.</summary>
        public void Cargado() { Assert.True(Hasta(() => Estado != "loading", 400)); }

        public static object Campo(object o, string nombre)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(nombre, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f.GetValue(o);
                var p = t.GetProperty(nombre, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (p != null) return p.GetValue(o);
            }
            throw new MissingMemberException(o.GetType().Name, nombre);
        }

        public static void PonerCampo(object o, string nombre, object valor)
        {
            for (var t = o.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(nombre, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) { f.SetValue(o, valor); return; }
            }
            throw new MissingMemberException(o.GetType().Name, nombre);
        }

        public static object Llamar(object o, string nombre, params object[] args)
        {
            return o.GetType().GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, args);
        }

        public void Dispose()
        {
            try { En(() => Game.Dispose()); } catch { }
            cola.CompleteAdding();
        }
    }

    [CollectionDefinition("Juego")]
    public class ColeccionJuego : ICollectionFixture<Juego> { }
}
