/*
 * Tests of level elements, each built at one far spot while level 0 is played, with its bodies in
 * a world of the test's own. Each test updates an element the way the level does and checks what
 * it shows or where it goes: the ray barrier's frames as its timer runs out, the rotation its
 * trigger takes, and a moving spike's path along one axis.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using Xunit;

namespace MainGame.Tests
{
    /// <summary>
    /// The rules of the level elements, built and updated as the level builds and updates them, while a
    /// level of the running game is played. Their bodies go to a world of the test's own (Juego.EnMundoPropio),
    /// and they stand far from the king.
    /// </summary>
    [Collection("Juego")]
    public class ElementosTests
    {
        readonly Juego juego;
        public ElementosTests(Juego juego) { this.juego = juego; }

        /// <summary>
        /// Every element of these tests is placed at this one spot.
        /// </summary>
        static readonly Vector2 Lejos = new Vector2(5000, 3000);

        /// <summary>
        /// Playing level 0 first gives the elements a running level; EnMundoPropio then keeps their
        /// bodies out of the level's world.
        /// </summary>
        void EnNivel(Action<cBaseExtendida> prueba)
        {
            juego.Jugar(0);
            juego.EnMundoPropio(prueba);
        }

        /// <summary>
        /// textureName is read by reflection to tell which frame an element shows.
        /// </summary>
        static string Textura(cPlano3D p) { return (string)Juego.Campo(p, "textureName"); }

        [Fact]
        public void LaBarreraDeRayosVuelveACerrarseConSusFramesYCadaBarreraGiraSuTriggerLosGradosDados()
        {
            EnNivel(b =>
            {
                var rayos = new cBarreraRayos(b, Lejos);
                rayos.TieneTemporizadorAsociado(1f);
                var temporizador = (cTimer)Juego.Campo(rayos, "temporizadorAsociado");
                // Zeroing the timer and updating once leaves the barrier open.
                temporizador.ActualTime = 0; rayos.UpdateElemento();
                Assert.Equal("barreraRayos_7", Textura(rayos)); // open
                // Zeroing it again moves it on from open; the next forty updates must show several
                // frames and never the open one.
                temporizador.ActualTime = 0; rayos.UpdateElemento();
                var vistas = new HashSet<string>();
                for (int i = 0; i < 40; i++) { rayos.UpdateElemento(); vistas.Add(Textura(rayos)); }
                Assert.True(vistas.Count > 1, "closed, the barrier is animated");
                Assert.DoesNotContain("barreraRayos_7", vistas);

                var horizontal = new cBarreraHorizontal(b, Lejos);
                var vertical = new cBarreraVertical(b, Lejos);
                // The same 90 degrees given to each kind of barrier must turn its trigger by π/2
                // radians, checked to 4 decimals.
                horizontal.TieneTriggerAsociado(Lejos, 90, 1, cTrigger.cTipo.distancia);
                vertical.TieneTriggerAsociado(Lejos, 90, 1, cTrigger.cTipo.distancia);
                rayos.TieneTriggerAsociado(Lejos, 90, 1, cTrigger.cTipo.distancia);
                Assert.All(new[] { horizontal.TriggerAsociado, vertical.TriggerAsociado, rayos.TriggerAsociado },
                           t => Assert.Equal(MathHelper.PiOver2, t.PlaneRotation, 4));
            });
        }

        [Fact]
        public void ElPinchoMovibleVaYVieneSoloALoLargoDeSuEje()
        {
            EnNivel(b =>
            {
                foreach (bool horizontal in new[] { true, false })
                {
                    // A new spike for each axis, so the two runs do not share a position.
                    var pincho = new cPincho(b, Lejos);
                    pincho.Position2D = Lejos;
                    pincho.SetParameters(Lejos, "0100 0050", horizontal);
                    var vistas = new List<Vector2>();
                    for (int i = 0; i < 120; i++) { pincho.UpdateElemento(); vistas.Add(pincho.Position2D); }
                    // Over 120 updates the spike must get more than 50 units from where it
                    // started.
                    Assert.Contains(vistas, v => Vector2.Distance(v, Lejos) > 50);
                    if (horizontal) Assert.All(vistas, v => Assert.Equal(Lejos.X, v.X)); // up and down
                    else Assert.All(vistas, v => Assert.Equal(Lejos.Y, v.Y)); // side to side
                }
            });
        }
    }
}
