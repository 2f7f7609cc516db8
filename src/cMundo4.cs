/*
 * Sets up world 4 on the shared world base: ground friction 0.5, air friction 1, the fondoLocked
 * background, a button at (740, -290) and a normal scale of 240. Its level-loading overrides have
 * empty bodies.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cMundo4 : cMundoPlugemonGenerico
    {
        public cMundo4(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, 4, 4, 9)
        {
            
            this.FriccionSuelo = 0.5f;
            this.FriccionAire = 1f;
            fondoEscenario.TextureNameWithManualSufix = "fondoLocked";
            PosicionBoton = new Vector2(1150 - 410, -69 - 221);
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
