using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Summary description for cNivel_6_4.
    /// </summary>
    public class cNivel_6_4 : cNivelPlugemonGenerico
    {
        /// <summary>
        /// The constructor adds nothing; every level setting comes from the base class.
        /// </summary>
        public cNivel_6_4(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        /// <summary>
        /// The update and draw hooks are left empty, so this level behaves like the generic level.
        /// </summary>
        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    } // class cNivel_6_4
} // namespace SistemaFenlerexNamespace
