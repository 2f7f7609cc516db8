/*
 * A dynamic physics plane with a circle collider and the bloqueMovilRedondo1 texture. It is
 * created at cFondo.POSICIONATOMARPORCULO2D with the given scale, and its position-update hook
 * does nothing.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cRueda : cPlano3DPhy
    {
        public cRueda(cBaseExtendida dBaseExtendida, Vector2 sca)
            : base(dBaseExtendida, "bloqueMovilRedondo1", cFondo.POSICIONATOMARPORCULO2D, sca, cPhyBodyType.Dynamic, cShapeType.CircleCollider)
        {
            NombreEspecial = "Rueda";
        }

        public override void UpdatePositionExtended()
        {
            
        }
    }
}
