/*
 * Declares four level classes on top of cNivelPlugemonGenerico that add nothing of their own:
 * their per-frame update and draw extensions are empty. They behave exactly like the generic level
 * except where cNivel_1_8 overrides loading.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cNivel_4_7 : cNivelPlugemonGenerico
    {
        public cNivel_4_7(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cNivel_3_8 : cNivelPlugemonGenerico
    {
        public cNivel_3_8(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cNivel_2_8 : cNivelPlugemonGenerico
    {
        public cNivel_2_8(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cNivel_1_8 : cNivelPlugemonGenerico
    {
        public cNivel_1_8(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        /// <summary>
        /// Overrides loading with an empty body and does not call base, so the generic level's
        /// content loading does not run for this level.
        /// </summary>
        protected override void LoadContents()
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }
}
