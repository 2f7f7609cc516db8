/*
 * Defines a non-playable world with its button at cFondo.POSICIONATOMARPORCULO2D, a 220 × 220
 * normal scale, and ten generic levels.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cMundo8 : cMundoPlugemonGenerico
    {
        public cMundo8(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, 8, 8, 1, false)
        {
            this.MundoJugable = false;
            this.PosicionBoton = cFondo.POSICIONATOMARPORCULO2D;
            this.escalaNormal = 220 * Vector2.One;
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
