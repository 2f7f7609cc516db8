/*
 * Sets up the first world: ground and air friction, the map button position and scale, its nine
 * levels, and where each level button sits on the map.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// cMundo1
    /// </summary>
    public class cMundo1 : cMundoPlugemonGenerico
    {
        public cMundo1(cBaseExtendida dBaseExtendida) : base(dBaseExtendida, 1, 1, 9, false)
        {
            FriccionSuelo = 1;
            FriccionAire = 1;
            PosicionBoton = new Vector2(185, -595);
            escalaNormal = 240 * Vector2.One;
        }

        public override void LoadNiveles()
        {
            // The order of the Add calls fixes each level's index in ListaNiveles, from cNivel_1_1
            // at 0 to cNivel_1_9 at 8.
            ListaNiveles.Add(new cNivel_1_1(dBaseExtendida));
            ListaNiveles.Add(new cNivel_1_2(dBaseExtendida));
            ListaNiveles.Add(new cNivel_1_3(dBaseExtendida));
            ListaNiveles.Add(new cNivel_1_4(dBaseExtendida));
            ListaNiveles.Add(new cNivel_1_5(dBaseExtendida));
            ListaNiveles.Add(new cNivel_1_6(dBaseExtendida));
            ListaNiveles.Add(new cNivel_1_7(dBaseExtendida));
            ListaNiveles.Add(new cNivel_1_8(dBaseExtendida));
            ListaNiveles.Add(new cNivel_1_9(dBaseExtendida));
        }

        public override void LoadPosicionesBotonesNiveles()
        {
            // The first argument runs from 1 to 9, one for each level added in LoadNiveles, in the
            // same order.
            SetPosicionBotonNivel(1, new Vector2(325, -300));
            SetPosicionBotonNivel(2, new Vector2(200, -450));
            SetPosicionBotonNivel(3, new Vector2(400, -525));
            SetPosicionBotonNivel(4, new Vector2(250, -630));
            SetPosicionBotonNivel(5, new Vector2(490, -675));
            SetPosicionBotonNivel(6, new Vector2(640, -560));
            SetPosicionBotonNivel(7, new Vector2(575, -360));
            SetPosicionBotonNivel(8, new Vector2(920, -475));
            SetPosicionBotonNivel(9, new Vector2(930, -135));
        }
    }
}
