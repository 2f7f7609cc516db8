/*
 * An achievement whose only behaviour here is setting its description text for the current
 * language; English, Spanish and French each get their own string. The check and the two extra
 * drawing hooks are overridden with empty bodies, so this class adds no test of its own and no
 * extra drawing. Any other language leaves Descripcion unchanged by this constructor.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace SistemaFenlerexNamespace
{
    public class cLogro13 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro13(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            switch (cPrefijo.GetTipoIdioma())
            {

                case cPrefijo.cTipoIdioma.ingles:
                    base.Descripcion = "Complete a level without using blue";


                    break;

                case cPrefijo.cTipoIdioma.espanol:
                    base.Descripcion = "Supera un nivel sin mover el azul";
                    
                    break;

                case cPrefijo.cTipoIdioma.frances:
                    base.Descripcion = "Finir un niveau sans bouger le bleu";
                    
                    break;
            }
        }

        /// <summary>
        /// Empty, so this class adds no condition that unlocks the achievement.
        /// </summary>
        protected override void TestComprobacion()
        {

        }

        /// <summary>
        /// Empty hooks: nothing is drawn beyond what the base class draws.
        /// </summary>
        public override void DrawObtencionExtended()
        {
        }

        public override void DrawDescripcionExtended()
        {
        }
    }
}
