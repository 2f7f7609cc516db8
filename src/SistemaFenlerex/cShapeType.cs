namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Shape of a cPlano3DPhy's body, sized from the plane: a box, a circle whose diameter is the plane's
    /// height, or a polygon, which is built as the plane's box.
    /// </summary>
    public enum cShapeType
    {
        BoxCollider,
        CircleCollider,
        Polygon
    }
}
