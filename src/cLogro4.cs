namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Clase LogroGenericoPlugemons
    /// </summary>
    public class cLogro4 : cLogroGenerico
    {
        /// <summary>
        /// Referencia local a dBaseExtendida
        /// </summary>
        private cBaseExtendida dBaseExtendida;

        /// <summary>
        /// Crea una instancia de la cLogroGenericoPlugemons
        /// </summary>
        public cLogro4(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Languages other than these three keep the Descripcion set by the base class.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Pick more than 100 stars";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Coge mas de 100 Plugemons";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Atrappe plus de 100 etoiles";
                    break;
            }
        }

        /// <summary>
        /// Activa el logro si se cumple el test de comprobación
        /// </summary>
        protected override void TestComprobacion()
        {
            // Activates once the total count reaches 100.
            if (dBaseExtendida.NumPlugemonCapturadosDesdeElPrincipio >= 100)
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
