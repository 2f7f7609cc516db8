/*
 * A static ground plane with a box collider and the n1_suelo_1 texture, placed at the given
 * position and scale.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cSuelo : cPlano3DPhy
    {
        public cSuelo(cBase dBase, Vector2 pos, Vector2 sca)
            : base(dBase, "n1_suelo_1", pos, sca, cPhyBodyType.Static, cShapeType.BoxCollider)
        {
            NombreEspecial = "Suelo";
            ResetElemento();
        }

        public void ResetElemento()
        {
        }

    }
}
