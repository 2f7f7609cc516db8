/*
 * Tests of engine foundations, each on the shared game: the timer counting down the time of each
 * update, the spline's stop-at-end and wrapping advance, the language suffix taken from LANG, and
 * the input's one-update lag and held-input timers. Tests that change shared state, such as LANG,
 * dictionary textures or keys held down, put it back in a finally block.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using SistemaFenlerexNamespace;
using Xunit;

namespace MainGame.Tests
{
    /// <summary>The rules of the engine's foundations: countdown, paths, language suffixes and input.</summary>
    [Collection("Juego")]
    public class FundamentosTests
    {
        readonly Juego juego;
        public FundamentosTests(Juego juego) { this.juego = juego; juego.Cargado(); }

        [Fact]
        public void ElTemporizadorCuentaAtrasElTiempoDeCadaUpdateHastaCero()
        {
            var b = juego.Base;
            // The timer holds 3.5 updates' worth of time: three updates leave 0.5 and the fourth
            // reaches zero.
            var t = juego.En(() => new cTimer(b) { ActualTime = 3.5f * b.LastMilliseconds / 1000f });
            // Each timer update follows one game frame, not drawn.
            for (int i = 0; i < 3; i++) { juego.Frames(1, false); juego.En(t.Update); }
            Assert.False(t.GetZero());
            juego.Frames(1, false); juego.En(t.Update);
            Assert.True(t.GetZero());
        }

        [Fact]
        public void ElCaminoSeParaAlFinalConUpdateUntilEndYDaLaVueltaConUpdate()
        {
            var s = juego.En(() => new cSpline(juego.Base));
            // Two 100-long legs, so a path with a total of 200.
            s.AddPoint2D(Vector2.Zero, false); s.AddPoint2D(new Vector2(100, 0), false); s.AddPoint2D(new Vector2(100, 100), true);
            float total = s.TotalLength;

            // Half the total, 100, ends at the corner.
            s.UpdateUntilEnd(0.5f * total);
            Assert.False(s.EndState);
            Assert.Equal(new Vector2(100, 0), s.GetActualPoint2D());
            // 0.75 + 0.75 of the total goes past the end, so UpdateUntilEnd stops at the last
            // point.
            s.UpdateUntilEnd(0.75f * total); s.UpdateUntilEnd(0.75f * total);
            Assert.True(s.EndState);
            Assert.Equal(new Vector2(100, 100), s.GetActualPoint2D());

            s.Restart();
            Assert.Equal(Vector2.Zero, s.GetActualPoint2D());
            s.UpdateUntilEnd(1e6f);
            Assert.True(s.EndState);
            Assert.Equal(new Vector2(100, 100), s.GetActualPoint2D());

            s.Restart();
            // Update wraps: 0.5 + 0.75 of the total is 1.25, which leaves 0.25 into a new lap.
            s.Update(0.5f * total); s.Update(0.75f * total);
            Assert.False(s.EndState);
            Assert.Equal(0.25f * total, s.ActualLength, 3);
            // Another 0.25 makes 0.5, the corner again.
            s.Update(0.25f * total);
            Assert.Equal(new Vector2(100, 0), s.GetActualPoint2D());
        }

        [Fact]
        public void ElIdiomaSaleDeLangYCadaTipoDePrefijoEligeSuTextura()
        {
            var b = juego.Base;
            // LANG is kept so the finally block can restore it.
            string lang = Environment.GetEnvironmentVariable("LANG");
            juego.En(() =>
            {
                var tex = new Texture2D(juego.Game.GraphicsDevice, 1, 1);
                b.LoadTextureInDictionaryDirectDandoTexturaySuNombreManualmente("pruebaPrefijo", tex);
                // Only an "_en" version of the name exists, with no "_es" or "_fr" one.
                b.LoadTextureInDictionaryDirectDandoTexturaySuNombreManualmente("pruebaPrefijo_en", tex);
                Func<cPrefijo.cTipoPrefijo, string> textura = tipo => new cFondo(b, "pruebaPrefijo", Vector2.Zero, Vector2.One, tipo).TextureName;
                try
                {
                    // Spanish and French give their own suffix and any other language gives "_en".
                    foreach (var caso in new[] { ("es_ES.UTF-8", "_es"), ("fr_FR.UTF-8", "_fr"), ("de_DE.UTF-8", "_en") })
                    {
                        Environment.SetEnvironmentVariable("LANG", caso.Item1);
                        Assert.Equal(caso.Item2, cPrefijo.GetSufixSoloIdiomaAuto());
                        Assert.Equal(caso.Item2, cPrefijo.GetSufixAuto());
                    }
                    // LANG still holds the German case from the loop, which counts as English.
                    Assert.Equal(cPrefijo.cTipoIdioma.ingles, cPrefijo.GetTipoIdioma());
                    Assert.Equal("pruebaPrefijo", textura(cPrefijo.cTipoPrefijo.SinPrefijos));
                    Assert.Equal("pruebaPrefijo_en", textura(cPrefijo.cTipoPrefijo.soloIdiomaAuto));
                    Assert.Equal("pruebaPrefijo_en", textura(cPrefijo.cTipoPrefijo.normal));
                    Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
                    // With French there is no "pruebaPrefijo_fr", so soloIdiomaAuto falls back to
                    // the plain name.
                    Assert.Equal("pruebaPrefijo", textura(cPrefijo.cTipoPrefijo.soloIdiomaAuto));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("LANG", lang);
                    b.RemoveTextureFromDictionary("pruebaPrefijo");
                    b.RemoveTextureFromDictionary("pruebaPrefijo_en");
                    tex.Dispose();
                }
            });
        }

        // The input tests step the game's own input (as cBase does each update) without running the game,
        // so that nothing the game does meanwhile (a Reset at a change of screen) gets in between.
        [Fact]
        public void UnaPulsacionSeVeEnASYUnUpdateDespuesEnLS()
        {
            // AS follows the current update and LS the one before, so each change shows in LS one
            // update after AS.
            var i = juego.Base.Input;
            Action update = () => juego.En(i.Update);
            try
            {
                // Resetting with no hold time and updating once starts from nothing held.
                juego.En(() => i.Reset(0, 0)); update();
                // Key C is read as cPad.X.
                juego.Teclas(true, Keys.C); update();
                Assert.True(i.GetButtonPressedAS(cPad.X)); Assert.False(i.GetButtonPressedLS(cPad.X));
                update();
                Assert.True(i.GetButtonPressedAS(cPad.X)); Assert.True(i.GetButtonPressedLS(cPad.X));
                juego.Teclas(false, Keys.C); update();
                Assert.False(i.GetButtonPressedAS(cPad.X)); Assert.True(i.GetButtonPressedLS(cPad.X));
                update();
                Assert.False(i.GetButtonPressedAS(cPad.X)); Assert.False(i.GetButtonPressedLS(cPad.X));
            }
            finally { juego.Teclas(false, Keys.C); }
        }

        [Fact]
        public void ResetRetieneLosBotonesYElStickCadaUnoSuTiempo()
        {
            var i = juego.Base.Input;
            Action<int> updates = n => juego.En(() => { for (int k = 0; k < n; k++) i.Update(); });
            try
            {
                juego.Teclas(true, Keys.C, Keys.Right);
                // Buttons are held off for 4.5 updates and the stick for 8.5: buttons show on the
                // fifth update and the stick on the ninth.
                juego.En(() => { float s = juego.Base.LastMilliseconds / 1000f; i.Reset(4.5f * s, 8.5f * s); });
                updates(4);
                Assert.False(i.GetButtonPressedAS(cPad.X));
                Assert.False(i.GetButtonPressedAS(cPad.LeftThumbstickRight));
                updates(1);
                Assert.True(i.GetButtonPressedAS(cPad.X));
                // Right shows as DPadRight once the button hold ends, while the stick still reads
                // zero.
                Assert.True(i.GetButtonPressedAS(cPad.DPadRight));
                Assert.False(i.GetButtonPressedAS(cPad.LeftThumbstickRight));
                Assert.Equal(Vector2.Zero, i.GetLeftThumb());
                updates(4);
                Assert.True(i.GetButtonPressedAS(cPad.LeftThumbstickRight));
                // After nine updates, Right reads as the left stick fully right.
                Assert.Equal(Vector2.UnitX, i.GetLeftThumb());
            }
            finally { juego.Teclas(false, Keys.C, Keys.Right); }
        }
    }
}
