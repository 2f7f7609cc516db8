using System.Linq;
using Xunit;

namespace MainGame.Tests
{
    [Collection("Juego")]
    public class ArranqueTests
    {
        readonly Juego juego;
        public ArranqueTests(Juego juego) { this.juego = juego; }

        [Fact]
        public void ElArranquePasaPorLaIntroYLaCargaHastaLaPrimeraPantalla()
        {
            Assert.True(juego.Hasta(() => juego.Estado != "loading", 400));
            Assert.True(juego.Base.ExisteTextura("r_parado_buclePrincipal_14"));

            // as the fixture's frames saw it: phase|caption|bar X|press start's fading
            var visto = juego.ArranqueVisto.Select(v => v.Split('|')).ToList();
            Assert.Equal("intro", visto[0][0]);
            var carga = visto.Where(v => v[0] == "carga" && v[1] != "").ToList();
            var textos = carga.Select(v => v[1]).Distinct().ToList();
            Assert.Equal(22, textos.Count); // one caption a loading step, each one drawn
            Assert.Equal(new[] { "Loading... Direct Textures", "Loading... Game" }, new[] { textos[0], textos[21] });
            var barra = carga.Select(v => float.Parse(v[2])).ToList();
            Assert.Equal(barra.OrderBy(x => x), barra);
            Assert.Equal(512f, barra.Last());
            // the first screen: press start over the game's first state
            Assert.Equal(new[] { "juego", "1" }, new[] { visto.Last()[0], visto.Last()[3] });
            Assert.Equal(new[] { "loading", "preguntarSiSeQuiereContinuarOEmpezarNuevaPartida" }, juego.EstadosVistos.Take(2));
        }
    }
}
