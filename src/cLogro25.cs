namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Summary description for cLogro25.
    /// </summary>
    public class cLogro25 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro25(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // This achievement is hidden.
            this.oculto = true;
            // The description is only set for the two listed languages; for any other language
            // it stays as the base class leaves it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Bionico : crear un perfil con bionic en el nombre";
                    break;
                case cPrefijo.cTipoIdioma.frances:
                    Descripcion = "Bionico : cree un profile bionic";
                    break;
            } // switch
        }

        /// <summary>
        /// The check is empty, so this class never unlocks the achievement by itself.
        /// </summary>
        protected override void TestComprobacion()
        {
        }

        public override void DrawObtencionExtended()
        {
        }

        public override void DrawDescripcionExtended()
        {
        }
    }
}
