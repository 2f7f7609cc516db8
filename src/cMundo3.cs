/*
 * Sets up world 3 on the shared world base: ground friction 0.75, air friction 1, the fondoLocked
 * background, a button at (885, -540) and a normal scale of 240. Its level-loading overrides have
 * empty bodies.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cMundo3 : cMundoPlugemonGenerico
    {
        public cMundo3(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, 3, 3, 9)
        {

            this.FriccionSuelo = 0.75f;
            this.FriccionAire = 1f;
            fondoEscenario.TextureNameWithManualSufix = "fondoLocked";
            PosicionBoton = new Vector2(1295 - 410, -319 - 221);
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
