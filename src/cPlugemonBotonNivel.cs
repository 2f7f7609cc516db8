/*
 * A small idle character on a level button that hops at random intervals. A spline running from
 * offset (0, 0) to (0, 50) and back is added to PosBase on each update. A timer, reset to a random
 * value between 0 and 24, restarts the hop and re-rolls the mirror. The texture is the 52-frame
 * idle loop once the spline has ended, and the 8-frame in-air animation while it runs.
 */
using System;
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
	public class cPlugemonBotonNivel : cFondoAnimado
	{
        cSpline salto;
        cTimer temporizadorHastaProximoSalto;
        public Vector2 PosBase = Vector2.Zero;
        public cPlugemonBotonNivel(cBase dBase, Vector2 pos)
            : base(dBase, "peq_parado_buclePrincipal", pos, 32 * new Vector2(1, 1.33f), 52)
        {
            salto = new cSpline(dBase);
            salto.AddPoint2D(new Vector2(0, 0));
            salto.AddPoint2D(new Vector2(0, 50));
            salto.AddPoint2D(new Vector2(0, 0), true);
            // Runs the spline to its end so the character starts at rest rather than mid-hop.
            salto.UpdateUntilEnd(999999);

            temporizadorHastaProximoSalto = new cTimer(dBase);
            temporizadorHastaProximoSalto.ActualTime = 24 * (float)dBase.Random.NextDouble();
            base.Mirror = dBase.Random.Next(0, 100) < 50;
        }
        public override void Update(float speed)
        {
            // Uses the spline point from before this update's advance, so the position lags one
            // step. PosBase must be set by the caller, since it starts at zero.
            Position2D = PosBase + salto.GetActualPoint2D();
            if (temporizadorHastaProximoSalto.GetZero() == true)
            {
                temporizadorHastaProximoSalto.ActualTime = 24 * (float)dBase.Random.NextDouble();
                salto.Restart();
                base.Mirror = dBase.Random.Next(0, 100) < 50;
            }
            temporizadorHastaProximoSalto.Update();

            if (salto.EndState)
            {
                SetBaseTextureName("peq_parado_buclePrincipal", 52);
            }
            else
            {
                SetBaseTextureName("peq_saltando_enElAire", 8);
            }
            salto.UpdateUntilEnd(2);
            base.Update(speed);
        }
	}
}
