/*
 * Defines a world flagged Especial, with a 300 × 150 normal scale (1.5 × 200 by 1.5 × 100), made
 * of ten generic levels.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cMundo10 : cMundoPlugemonGenerico
    {
        public cMundo10(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, 10, -2, 1, true)
        {
            this.Especial = true;
            this.escalaNormal = new Vector2(1.5f * 200.0f, 1.5f * 100.0f);
        }

        /// <summary>
        /// Adds ten separate generic level instances; their order in the list gives each level its
        /// index.
        /// </summary>
        public override void LoadNiveles()
        {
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
