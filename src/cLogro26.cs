/*
 * Defines a hidden achievement for unlocking every level of a world without finishing any. It sets
 * only a Spanish or a French description.
 */
namespace SistemaFenlerexNamespace
{
    public class cLogro26 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro26(cBaseExtendida dBaseExtendida) : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Flags this achievement as hidden, in the base class's sense.
            this.oculto = true;
            // Any other language leaves the description unset.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.espanol:
                    this.Descripcion = "Apurando: Mundo con todos los niveles activos y sin acabar";
                    break;

                case cPrefijo.cTipoIdioma.frances:
                    this.Descripcion = "Presse : Debloque tout les niveau d'un monde sans finir aucun niveau.";
                    break;
            }
        }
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
