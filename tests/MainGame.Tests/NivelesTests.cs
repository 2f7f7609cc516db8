/*
 * Checks that world 1's nine shipped level files build what they describe, and that a malformed
 * level makes Activate fail with an error naming the bad item. ConNivelesDelMundo1 runs each check
 * inside juego.En with world 1's level list. It saves the current world and level indices and the
 * game state first, and its finally puts them back and resets the map, so the next test in the
 * "Juego" collection finds the game as it was. The first test reads each XML file itself and
 * collects every mismatch into one list, so all levels are reported together. The second test
 * swaps a temporary level into fileData and restores it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using Xunit;

namespace MainGame.Tests
{
    /// <summary>
    /// The shipped level files, loaded through the real classes: cNivel reads them and the level's
    /// Activate builds them. Afterwards the game's current level is started again as the game starts it.
    /// </summary>
    [Collection("Juego")]
    public class NivelesTests
    {
        readonly Juego juego;
        /// <summary>
        /// xUnit builds a new instance for each test, so Cargado runs before every test in this
        /// class.
        /// </summary>
        public NivelesTests(Juego juego) { this.juego = juego; juego.Cargado(); }

        void ConNivelesDelMundo1(Action<cBaseExtendida, IList> prueba)
        {
            var pg = juego.Plugemon;
            juego.En(() =>
            {
                var b = juego.Base;
                // The state is saved before the check runs because activating levels here can
                // leave the game in another state.
                object estado = Juego.Campo(pg, "estadoJuegoActual");
                int mundo = b.indiceMundoActual, nivel = b.indiceNivelActual;
                try { prueba(b, ((cMundoPlugemonGenerico)((IList)Juego.Campo(pg, "listaMundos"))[0]).ListaNiveles); }
                finally
                {
                    // The indices go back before ResetMapa, so the reset rebuilds the level that
                    // was current before the check.
                    b.indiceMundoActual = mundo; b.indiceNivelActual = nivel;
                    Juego.Llamar(pg, "ResetMapa", false, "tests");
                    Juego.PonerCampo(pg, "estadoJuegoActual", estado);
                }
            });
        }

        /// <summary>
        /// The tipo attribute wins and the element name is the fallback, so &lt;item
        /// tipo="suelo"/&gt; and &lt;suelo/&gt; both give "suelo".
        /// </summary>
        static string Tipo(XElement e) { return (string)e.Attribute("tipo") ?? e.Name.LocalName; }
        /// <summary>
        /// The explicit float casts throw if x or y is missing.
        /// </summary>
        static Vector2 Pos(XElement e) { return new Vector2((float)e.Attribute("x"), (float)e.Attribute("y")); }

        [Fact]
        public void CadaNivelDelJuegoSeCargaYColocaSusElementos()
        {
            var fallos = new List<string>();
            ConNivelesDelMundo1((b, niveles) =>
            {
                // n is 0-based, and the files are numbered from 1, so n = 0 reads level1.xml.
                for (int n = 0; n < 9; n++)
                {
                    var raiz = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Content/Plugemon/DefNiveles/1/level" + (n + 1) + ".xml")).Root;
                    var items = raiz.Elements().ToList();
                    var nivel = (cNivelPlugemonGenerico)niveles[n];
                    // The index is set before Activate so that the base treats this level as the
                    // current one while it builds.
                    b.indiceNivelActual = n;
                    nivel.Activate(true);

                    Action<bool, string> esperar = (ok, que) => { if (!ok) fallos.Add("level" + (n + 1) + ": " + que); };
                    int personajes = items.Count(e => Tipo(e) == "personaje");
                    esperar(nivel.NumPlugemonsTotal == personajes, "NumPlugemonsTotal " + nivel.NumPlugemonsTotal + ", personaje items " + personajes);
                    // Enemies are every type starting with "enemigo" plus the carnivorous plant,
                    // so "enemigoVolador" counts but "plataformaEnemigo" does not.
                    int enemigos = items.Count(e => Tipo(e).StartsWith("enemigo") || Tipo(e) == "plantaCarnivora");
                    esperar(b.ListaEnemigosActivados.Count == enemigos, "active enemies " + b.ListaEnemigosActivados.Count + " for " + enemigos + " enemy items");
                    // The character list holds one entry per personaje item plus the king, so 3
                    // plugemons give 4.
                    esperar(b.ListaPersonajes.Count == personajes + 1, "characters " + b.ListaPersonajes.Count + " for " + personajes + " plugemons and the king");
                    esperar(nivel.PersonajeRey.Position2D == Pos(items.First(e => Tipo(e) == "rey")), "king at " + nivel.PersonajeRey.Position2D);
                    // Floors and platforms are kept in file order and compared index by index, so
                    // walls must be created in the same order the file lists them.
                    var muros = items.Where(e => Tipo(e) == "suelo" || Tipo(e).StartsWith("plataforma")).ToList();
                    esperar(b.ListaMurosFisicosDelNivel.Count == muros.Count, "physical walls " + b.ListaMurosFisicosDelNivel.Count + " for " + muros.Count + " floor and platform items");
                    // Math.Min stops the loop at the shorter list when the counts differ; that
                    // mismatch is already recorded.
                    for (int k = 0; k < Math.Min(muros.Count, b.ListaMurosFisicosDelNivel.Count); k++)
                        if (Tipo(muros[k]) == "suelo")
                            esperar(b.ListaMurosFisicosDelNivel[k].Position2D == Pos(muros[k]) && b.ListaMurosFisicosDelNivel[k].Body.Enabled, "floor " + k + " at " + b.ListaMurosFisicosDelNivel[k].Position2D);
                    // A missing iluminacion attribute casts to null, so the expected lighting is
                    // 1.
                    esperar(b.GlobalIlumination2D == ((float?)raiz.Attribute("iluminacion") ?? 1f), "GlobalIlumination2D " + b.GlobalIlumination2D);
                    // Only the exact value "1" means a cave; a missing attribute gives null, which
                    // counts as not a cave.
                    esperar(b.NivelActualEsUnaCaverna == ((string)raiz.Attribute("caverna") == "1"), "caverna");
                }
            });
            // One assertion over the collected messages reports every failing level at once.
            Assert.Empty(fallos);
        }

        [Fact]
        public void UnNivelMalFormadoSeParaConElErrorDeNivel()
        {
            string fichero = Path.Combine(AppContext.BaseDirectory, "nivelPruebaMalo.xml");
            try
            {
                // Each case pairs a bad item with text the error message must contain: a saw with
                // a non-numeric param, and a type no level uses.
                foreach (var caso in new[] { ("<item tipo=\"sierra\" x=\"700\" y=\"300\" param=\"xyz\" />", "SIERRA -> xyz"),
                                             ("<item tipo=\"dragon\" x=\"700\" y=\"300\" />", "dragon") })
                {
                    // Every case has one ordinary floor before the bad item.
                    File.WriteAllText(fichero, "<nivel><item tipo=\"suelo\" x=\"500\" y=\"0\" textura=\"suelo_1\" />" + caso.Item1 + "</nivel>");
                    Exception error = null;
                    ConNivelesDelMundo1((b, niveles) =>
                    {
                        var nivel = (cNivelPlugemonGenerico)niveles[b.indiceNivelActual];
                        object datos = Juego.Campo(nivel, "fileData");
                        // Only fileData is replaced, so the level object and its place in the list
                        // stay the same.
                        Juego.PonerCampo(nivel, "fileData", new cNivel(b, "nivelPruebaMalo.xml", false));
                        // fileData is restored before ConNivelesDelMundo1's own finally resets the
                        // map, so that reset uses the real level data.
                        try { error = Record.Exception(() => nivel.Activate(true)); }
                        finally { Juego.PonerCampo(nivel, "fileData", datos); }
                    });
                    Assert.NotNull(error);
                    Assert.Contains(caso.Item2, error.Message);
                }
            }
            finally { File.Delete(fichero); }
        }
    }
}
