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
    /// A world with no levels or level-button positions loaded. It keeps its default background and
    /// places its button at (512, -325), from -512 + 187, with a scale of 240 on both axes.
    /// </summary>
    public class cMundo6 : cMundoPlugemonGenerico
    {
        public cMundo6(cBaseExtendida dBaseExtendida) : base(dBaseExtendida,6, 6, 9, false)
        {
            //bloqueo fricciones del mundo
            FriccionSuelo = 0.5f;
            FriccionAire = 1.0f;
            //ajustando posicion de boton de 6º mundo
            PosicionBoton = new Vector2(512, -512 + 187);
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
