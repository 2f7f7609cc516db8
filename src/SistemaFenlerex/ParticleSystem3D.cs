namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A 3D particle system of the engine. The game only names it as the element type of the
    /// particle lists its 2D systems are given (always null), so it holds nothing.
    /// </summary>
    public class ParticleSystem3D
    {
    }
}
