//
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
//

namespace SistemaFenlerexNamespace
{
	/// <summary>
	/// A world whose level list and level-button positions are left empty, with a locked background
	/// texture and a fixed button placement.
	/// </summary>
	public class cMundo5 : cMundoPlugemonGenerico
	{
        public cMundo5(cBaseExtendida dBaseExtendida) : base(dBaseExtendida,5, 5, 9, false)
        {
            //bloqueo fricciones del mundo
            FriccionSuelo = 0.5f;
            FriccionAire = 1.0f;
            fondoEscenario.TextureNameWithManualSufix = "fondoLocked";
            //               posicion boton
            PosicionBoton = new Vector2(240, -256 - 19);
            // Example: the button sits at (240, -275), from -256 - 19, and is drawn at 240 on both
            // axes.
            escalaNormal = 240 * Vector2.One;
        }

        public override void LoadNiveles()
        {
        }
        public override void LoadPosicionesBotonesNiveles()
        {
        }

    }
}
