namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// The corner of the screen, or its centre, that a 2D position counts from.
    /// </summary>
    public enum cRelative { TopLeft, TopRight, BottomLeft, BottomRight, Center }
}
