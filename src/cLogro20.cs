/*
 * Sets only an English or Spanish description for this achievement. For Indefinido and any other
 * language, Descripcion keeps whatever cLogroGenerico set. TestComprobacion is empty, so this
 * class itself never calls Activar.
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
    /// <summary>
    /// Achievement text only, for world 3.
    /// </summary>
    public class cLogro20 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;

        public cLogro20(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.Indefinido:
                    break;
                case cPrefijo.cTipoIdioma.ingles:
                            Descripcion = "Complete 6 levels from world 3 with min movements";
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                            Descripcion = "Completa 6 fases del mundo 3 en min movimientos";
                    break;
            }
        }
        /// <summary>
        /// No condition is tested here, so activation depends entirely on code outside this class.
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
