/*
 * Achievement that switches itself on once the third entry of ListaMundosTotal reports it is no
 * longer blocked; its text is chosen by language, and it draws nothing extra.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    //-------------------------------------------------------------------------------------------
    // LOGROS GENÉRICOS
    //-------------------------------------------------------------------------------------------
    public class cLogro2: cLogroGenerico
    {
        cBaseExtendida dBaseExtendida; 

        public cLogro2(cBaseExtendida dBaseExtendida): base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // Languages not listed here leave Descripcion as the base constructor set it.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles: Descripcion = "Unlock world 3"; break;
                case cPrefijo.cTipoIdioma.espanol: Descripcion = "Desbloquea mundo 3"; break;
                case cPrefijo.cTipoIdioma.frances: Descripcion = "Debloque le monde 3"; break;
            }
        }
        protected override void TestComprobacion()
        {
            // Index 2 is the third world, so the list must hold at least three entries.
            if (!dBaseExtendida.ListaMundosTotal[2].GetBloqueado())
            {
                Activar(true);
            }
        }
        public override void DrawObtencionExtended()
        {
        }
        public override void DrawDescripcionExtended()
        {
        }
    }

}
