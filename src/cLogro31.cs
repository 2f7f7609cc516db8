/*
 * Sets a Spanish description and a points value for this achievement; any other language,
 * including Indefinido, keeps Descripcion from the base class. TestComprobacion and both draw
 * hooks are empty, so nothing here calls Activar.
 */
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
    /// Achievement worth 100000 points; only the Spanish text is given.
    /// </summary>
    public class cLogro31 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;

        public cLogro31(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Puntos is written regardless of the detected language.
            Puntos = 100000;

            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.Indefinido:
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Gloton: Come una estrella con el azul";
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
