/*
 * Sets only an English or Spanish description for this achievement. For Indefinido and any other
 * language, Descripcion keeps the value from cLogroGenerico. TestComprobacion and both draw hooks
 * are empty, so nothing in this class calls Activar.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SistemaFenlerexNamespace
{
    //se tiene que predefinir en el español

    public class cLogro21 : cLogroGenerico
    {
        /// <summary>
        /// Achievement text only.
        /// </summary>
        cBaseExtendida dBaseExtendida;

        public cLogro21(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.Indefinido:
                    break;
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Complete 6 levels from world 4 with min movements";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Completa 6 fases del mundo 4 en min movimientos";
                    break;
            }
        }
        /// <summary>
        /// No condition is tested here, so activation depends on code outside this class.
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
