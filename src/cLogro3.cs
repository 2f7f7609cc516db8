namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Clase LogroGenericoPlugemons
    /// </summary>
    public class cLogro3 : cLogroGenerico
    {
        /// <summary>
        /// Referencia local a dBaseExtendida
        /// </summary>
        private cBaseExtendida dBaseExtendida;

        /// <summary>
        /// Crea una instancia de la cLogroGenericoPlugemons
        /// </summary>
        public cLogro3(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Languages other than these three keep the Descripcion set by the base class.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Unlock world 4";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Desbloquea mundo 4";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Debloque le monde 4";
                    break;
            }
        }

        /// <summary>
        /// Activa el logro si se cumple el test de comprobación
        /// </summary>
        protected override void TestComprobacion()
        {
            // Index 3 is the fourth world, which matches "world 4". The list must hold at least
            // four worlds.
            if (dBaseExtendida.ListaMundosTotal[3].GetBloqueado() == false)
            {
                Activar(true);
            }
        }

        /// <summary>
        /// This achievement draws nothing extra.
        /// </summary>
        public override void DrawObtencionExtended()
        {
        }

        public override void DrawDescripcionExtended()
        {
        }
    }
}
