/*
 * Defines level cNivel_4_4, which leaves `LoadContents` to `cNivelPlugemonGenerico`; its
 * `UpdateExtended` and `DrawExtended` overrides add nothing.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
	public class cNivel_4_4:cNivelPlugemonGenerico
	{

        public cNivel_4_4(cBaseExtendida dBaseExtendida):base(dBaseExtendida) 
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
