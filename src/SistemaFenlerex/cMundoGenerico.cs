namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Base of the worlds of the world map; the derived world keeps its own state.
    /// </summary>
    public class cMundoGenerico
    {
        protected cBase dBase;

        /// <summary>Creates the world for the engine dBase.</summary>
        public cMundoGenerico(cBase dBase)
        {
            this.dBase = dBase;
        }
    }
}
