/*
 * Physics plane labelled PlataformaEstatica whose constructor passes the body type and shape
 * straight to cPlano3DPhy. Its local world is scale, then rotation about Z by PlaneRotation, then
 * translation, built from the protected scale and position fields. The rotation is not negated,
 * unlike in cAntorcha.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Summary description for cPlataformaEstatica.
    /// </summary>
    public class cPlataformaEstatica : cPlano3DPhy
    {
        public cPlataformaEstatica(cBaseExtendida dBaseExtendida,
                               string textureName,
                               Vector2 pos,
                               Vector2 sca,
                               cPhyBodyType phyBodyType,
                               cShapeType shapeType)
            : base(dBaseExtendida, textureName, pos, sca, phyBodyType, shapeType)
        {
            this.NombreEspecial = "PlataformaEstatica";
        } // cPlataformaEstatica

        public override void CalculateLocalWorldExtendedBefore()
        {
            this.localWorld =
                Matrix.CreateScale(this.scale) *
                Matrix.CreateRotationZ(this.PlaneRotation) *
                Matrix.CreateTranslation(this.position);
        }
    } // class cPlataformaEstatica
} // namespace SistemaFenlerexNamespace
