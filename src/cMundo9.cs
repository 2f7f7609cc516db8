/*
 * World number 9, built the same way as world 11 but with -1 instead of -3 as the third
 * constructor argument. The constructor marks it special and sets its normal scale to 300 by 150.
 * LoadNiveles appends ten generic levels, so calling it more than once adds ten more each time.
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
    public class cMundo9 : cMundoPlugemonGenerico
    {

        public cMundo9(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, 9, -1, 1, true)
        {
            this.Especial = true;
            this.escalaNormal = new Vector2(300, 150);
        }

        public override void LoadNiveles()
        {
            // All ten entries are the generic level type, not a numbered level subclass.
            this.ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            this.ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            this.ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            this.ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            this.ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            this.ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            this.ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            this.ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            this.ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            this.ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
        }
    }

}
