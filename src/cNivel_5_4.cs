/*
 * Level that adds nothing to the generic Plugemon level: both its update and draw hooks are empty,
 * so only the base class behaviour runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Summary description for cNivel_5_4.
    /// </summary>
    public class cNivel_5_4 : cNivelPlugemonGenerico
    {
        public cNivel_5_4(cBaseExtendida dBaseExtendida)
            :base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    } // class cNivel_5_4
} // namespace SistemaFenlerexNamespace
