/*
 * Defines level cNivel_1_5, whose behaviour comes entirely from `cNivelPlugemonGenerico`; its
 * overrides of `LoadContents`, `UpdateExtended` and `DrawExtended` add no work.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
	public class cNivel_1_5:cNivelPlugemonGenerico
	{

        public cNivel_1_5(cBaseExtendida dBaseExtendida):base(dBaseExtendida) 
		{
            
		}
        protected override void LoadContents() {  }
        public override void UpdateExtended() 
        {
           
        }
        public override void DrawExtended()
        {
            
        }
        

	}
}
