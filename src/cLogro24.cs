/*
 * A hidden achievement that sets a Spanish or a French description for the current language. The
 * language switch has no English case, so under English this constructor does not assign
 * Descripcion. The check and both extra drawing hooks are empty overrides, so unlocking and
 * drawing depend entirely on the base class.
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
    public class cLogro24 : cLogroGenerico
    {
        cBaseExtendida dBaseExtendida;
        public cLogro24(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;

            // Marks the achievement as hidden before the description is chosen.
            this.oculto = true;

            switch (cPrefijo.GetTipoIdioma())
            {


                case cPrefijo.cTipoIdioma.espanol:
                    base.Descripcion = "Super patoso: completa un nivel con mas 10 reinicios";
                    break;

                case cPrefijo.cTipoIdioma.frances:
                    base.Descripcion = "Mega maladroit: Passe un niveau apres l'avoir recommencer 10 fois.";
                    break;
            }
        }

        /// <summary>
        /// Empty override, so this class adds no unlock test of its own.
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
