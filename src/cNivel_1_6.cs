/*
 * Defines level cNivel_1_6, whose behaviour comes entirely from `cNivelPlugemonGenerico`; its
 * overrides of `LoadContents`, `UpdateExtended` and `DrawExtended` add no work.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
	public class cNivel_1_6:cNivelPlugemonGenerico
	{

        public cNivel_1_6(cBaseExtendida dBaseExtendida):base(dBaseExtendida) 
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
