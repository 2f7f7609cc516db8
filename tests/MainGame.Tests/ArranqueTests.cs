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
        }
    }
}
