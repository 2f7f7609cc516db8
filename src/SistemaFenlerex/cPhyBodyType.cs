namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// How a cPlano3DPhy's body moves: Static bodies stay where they are put, Dynamic ones fall and are pushed.
    /// </summary>
    public enum cPhyBodyType
    {
        Static,
        Dynamic
    }
}
