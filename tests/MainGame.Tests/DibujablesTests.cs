/*
 * Tests of drawables: frame animation, fading limits, the level's draw order and the sector draw
 * lists, each run on the game thread once loading has ended. Counting subclasses override Draw to
 * note when and in which layer they are drawn, so the order and count of draws can be checked
 * without drawing anything. The level test swaps its own sun and scroll into the level's private
 * fields and restores them in a finally block; the sector test removes any sector it creates.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using Xunit;

namespace MainGame.Tests
{
    /// <summary>The frame, fading and draw-list rules that the screens and level elements rest on.</summary>
    [Collection("Juego")]
    public class DibujablesTests
    {
        readonly Juego juego;
        public DibujablesTests(Juego juego) { this.juego = juego; juego.Cargado(); }

        /// <summary>A plane that counts its draws instead of drawing.</summary>
        class PlanoContado : cPlano3D
        {
            /// <summary>
            /// The test sets CapaActual before it draws each layer, so Capas ends up listing the
            /// layers this plane was drawn in.
            /// </summary>
            public List<int> Capas = new List<int>();
            public int CapaActual;
            public PlanoContado(cBase b, Vector2 pos) : base(b, "blanco", pos, Vector2.One) { }
            public override void Draw() { Capas.Add(CapaActual); }
        }

        [Fact]
        public void ElAnimadoDaLaVueltaConUpdateSeParaAlFinalConUpdateUntilEndYMuestraElFrameForzado()
        {
            juego.En(() =>
            {
                var b = juego.Base;
                const string nombre = "r_parado_buclePrincipal";
                var p = new cPlano3DAnimado(b, nombre, Vector2.Zero, new Vector2(100, 100), 14, true);
                Func<object> textura = () => Juego.Campo(p, "texture");
                // fps is chosen so that fps × LastMilliseconds / 1000 = 1.5: with 16 ms a frame it
                // is 93.75.
                float fps = 1.5f * 1000f / b.LastMilliseconds; // 1.5 frames an update

                // Eleven updates of 1.5 frames make 16.5 frames; with 14 frames the animation
                // wraps to 2.5, so the frame is 2.
                for (int i = 0; i < 11; i++) p.Update(fps);
                Assert.Equal(2, p.GetActualFrame());
                Assert.False(p.EndState);
                // Frame index 2 shows the texture with suffix "_3", as textures are numbered from
                // 1.
                Assert.Same(b.GetTexture(nombre + "_3"), textura());

                p.Reset();
                // The same 16.5 frames with UpdateUntilEnd stop at the last index, 13, and set
                // EndState.
                for (int i = 0; i < 11; i++) p.UpdateUntilEnd(fps);
                Assert.Equal(13, p.GetActualFrame());
                Assert.True(p.EndState);
                Assert.Same(b.GetTexture(nombre + "_14"), textura());

                // Forcing index 5 changes the shown texture at once, to the one with suffix "_6".
                p.ForceFrameByIndex(5);
                Assert.Equal(5, p.GetActualFrame());
                Assert.Same(b.GetTexture(nombre + "_6"), textura());
            });
        }

        [Fact]
        public void ElFadingSeQuedaEntreCeroYMaxFading()
        {
            juego.En(() =>
            {
                var b = juego.Base;
                var plano = new cPlano3D(b, "blanco", Vector2.Zero, Vector2.One);
                var fondo = new cFondo(b, "blanco", Vector2.Zero, Vector2.One);
                plano.MaxFading = 0.5f; fondo.MaxFading = 0.5f;
                // The setter caps the value at MaxFading, for both cPlano3D and cFondo.
                plano.Fading = 1; fondo.Fading = 1;
                Assert.Equal(0.5f, plano.Fading); Assert.Equal(0.5f, fondo.Fading);
                // A large step up still stops at MaxFading and a large step down at 0.
                plano.IncrementarFading(1000); fondo.IncrementarFading(1000);
                Assert.Equal(0.5f, plano.Fading); Assert.Equal(0.5f, fondo.Fading);
                plano.DecrementarFading(1000); fondo.DecrementarFading(1000);
                Assert.Equal(0f, plano.Fading); Assert.Equal(0f, fondo.Fading);
            });
        }

        class ScrollContado : cFondoScrollVertical
        {
            /// <summary>
            /// The list is shared with SolContado, so it records the order in which the two are
            /// drawn.
            /// </summary>
            readonly List<string> orden;
            public ScrollContado(cBaseExtendida b, List<string> orden) : base(b, "blanco", Vector2.Zero, Vector2.One) { this.orden = orden; }
            public override void Draw() { orden.Add("scroll"); }
        }

        class SolContado : cPlano3DAnimado
        {
            readonly List<string> orden;
            public SolContado(cBase b, List<string> orden) : base(b, "sol", Vector2.Zero, Vector2.One, 9, false) { this.orden = orden; }
            public override void Draw() { orden.Add("sol"); }
        }

        [Fact]
        public void ElNivelDibujaLosScrollsDeDetrasAntesQueElSolYUnaLuzSeCreaDespuesDeDibujarLuces()
        {
            juego.Progreso(2);
            // The previous progress call and this one start level 2.
            juego.Jugar(2); // outdoors, with a sun, and dim enough that its lights are drawn
            var orden = new List<string>();
            object sol = null;
            System.Collections.IList lista = null;
            juego.En(() =>
            {
                var nivel = juego.Base.NivelActual;
                // The real sun and the scroll list are kept so the finally below can restore them.
                sol = Juego.Campo(nivel, "FondoSol");
                lista = (System.Collections.IList)Juego.Campo(nivel, "listaScrollsS2DetrasDeSol");
                lista.Add(new ScrollContado(juego.Base, orden));
                Juego.PonerCampo(nivel, "FondoSol", new SolContado(juego.Base, orden));
            });
            // One drawn frame; the finally restores the sun and removes the added scroll even if
            // the frame throws.
            try { juego.Frames(1); }
            finally { juego.En(() => { Juego.PonerCampo(juego.Base.NivelActual, "FondoSol", sol); lista.RemoveAt(lista.Count - 1); }); }
            // The scroll behind the sun must be drawn before the sun.
            Assert.Equal(new[] { "scroll", "sol" }, orden);

            juego.Frames(5);
            // After five more drawn frames, building a light must not throw.
            Assert.Null(Record.Exception(() => juego.En(() =>
                new cLight2D(juego.Base, "luz_1", Vector2.Zero, 330f * Vector2.One, cPrefijo.cTipoPrefijo.SinPrefijos))));
        }

        [Fact]
        public void UnPlanoEntraUnaVezEnLaCapaDelSectorQueCubreSuPosicion()
        {
            juego.En(() =>
            {
                var b = juego.Base;
                var sectores = b.ListaSectoresNivelTotales;
                int antes = sectores.Count;
                // A spot this far out lies in no existing sector, so adding the planes must create
                // exactly one new one.
                var pos = new Vector2(4e6f + 100, 4e6f + 100); // a spot no level reaches
                var p = new PlanoContado(b, pos);
                var q = new PlanoContado(b, pos + new Vector2(10, 10));
                try
                {
                    // Adding p twice to layer 3 must still give one draw.
                    p.MetermeEnListaParaDibujar(3); p.MetermeEnListaParaDibujar(3);
                    // q, 10 units off, lands in the same new sector.
                    q.MetermeEnListaParaDibujar(1);
                    Assert.Equal(antes + 1, sectores.Count);
                    var s = sectores[antes];
                    // The new sector's midpoint lies within half a sector of the position on each
                    // axis.
                    Assert.InRange(Math.Abs(s.PuntoIntermedio.X - pos.X), 0, cSectorNivel.TAMANO_SECTOR / 2);
                    Assert.InRange(Math.Abs(s.PuntoIntermedio.Y - pos.Y), 0, cSectorNivel.TAMANO_SECTOR / 2);
                    // Drawing each of layers 1 to 6 shows which layers hold each plane.
                    for (int capa = 1; capa <= 6; capa++) { p.CapaActual = q.CapaActual = capa; s.Draw(capa); }
                    Assert.Equal(new[] { 3 }, p.Capas);
                    Assert.Equal(new[] { 1 }, q.Capas);
                }
                finally { sectores.RemoveRange(antes, sectores.Count - antes); }
            });
        }
    }
}
