/*
 * Special world 12 with ten generic levels. The base constructor gets world index 12, position 0,
 * numFrames 1 and a prefixed background texture; Especial makes the world count as finished and
 * never locked.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Summary description for cMundo12.
    /// </summary>
    public class cMundo12 : cMundoPlugemonGenerico
    {
        public cMundo12(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, 12, 0, 1, true)
        {
            Especial = true;
            // Set after the base constructor has already built the background at the default 310
            // scale and called Update, so 300 x 150 applies from the next Update.
            escalaNormal = new Vector2(300f, 150f);
        }

        public override void LoadNiveles()
        {
            // Runs from the base constructor, which then numbers these ten levels 0 to 9 with
            // world index 11.
            ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
            ListaNiveles.Add(new cNivelPlugemonGenerico(dBaseExtendida));
        }
    } // class cMundo12
} // namespace SistemaFenlerexNamespace
