/*
 * Defines level cNivel_2_5, which leaves `LoadContents` to `cNivelPlugemonGenerico`; its
 * `UpdateExtended` and `DrawExtended` overrides add nothing.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
	public class cNivel_2_5:cNivelPlugemonGenerico
	{

        public cNivel_2_5(cBaseExtendida dBaseExtendida):base(dBaseExtendida) 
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
