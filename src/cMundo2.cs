/*
 * Sets up world 2 on the shared world base: ground friction 0.5, air friction 1, the fondoLocked
 * background, a button at (545, -630) and a normal scale of 240. Its level-loading overrides have
 * empty bodies.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cMundo2 : cMundoPlugemonGenerico
    {
        public cMundo2(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida,2,2, 9)
        {

            this.FriccionSuelo =0.5f;
            this.FriccionAire = 1f ;
            fondoEscenario.TextureNameWithManualSufix = "fondoLocked";
            PosicionBoton = new Vector2(955 - 410, -950 + 320);
            escalaNormal = 240 * Vector2.One;
        }

        #region cMundoPlugemonGenerico Members

        public override void LoadNiveles()
        {
            
        }

        public override void LoadPosicionesBotonesNiveles()
        {
           
        }

        #endregion

    }
}
