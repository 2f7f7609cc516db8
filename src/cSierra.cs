/*
 * A spinning saw that kills the selected character by cutting when it comes close. A moving saw
 * goes back and forth between two limits along a cRecta line; the limits and speed come from a
 * fixed-width text string or from the horizontal and vertical setters. A static saw keeps the
 * position it was given and only spins. Each update also records how close the selected character
 * is in a shared maximum on dBaseExtendida.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace SistemaFenlerexNamespace
{
    public class cSierra : cPlano3D
    {
        static int INDICE_CLASE = 0;

        public int index;

        cBaseExtendida dBaseExtendida;

        cRecta rectaMovimiento;

        float velocidad = 1;
        /// <summary>
        /// 1 while moving from limiteA to limiteB and -1 on the way back; it also sets the spin
        /// direction.
        /// </summary>
        int direccion = 1;
        bool estatica;

        Vector2 limiteA;
        Vector2 limiteB;
        Vector3 lastPos;

        public cSierra(cBaseExtendida dBaseExtendida, Vector2 pos)
            : base(dBaseExtendida, "sierra", pos, new Vector2(100, 100))
        {
            this.NombreEspecial = "Sierra";

            this.index = INDICE_CLASE;
            INDICE_CLASE++;

            this.dBaseExtendida = dBaseExtendida;
            this.rectaMovimiento = new cRecta(dBase);
          
            this.ResetElemento();
        }

        /// <summary>
        /// Reads a fixed-width string: characters 0-3 and 5-8 are limiteA X and Y, 10-13 and 15-18
        /// are limiteB X and Y, and 20-22 give the speed times 10; the characters between fields
        /// are skipped. Example: "0100 0200 0300 0200 050" gives A (100,200), B (300,200) and speed
        /// 5.
        /// </summary>
        public void SetParameters(string parameters)
        {
            try
            {
                // Limits are zeroed first, so a parse failure partway through leaves only the
                // fields read so far.
                limiteA = Vector2.Zero; limiteB = Vector2.Zero;

                this.limiteA.X = float.Parse(parameters.Substring(0, 4));
                this.limiteA.Y = float.Parse(parameters.Substring(5, 4));

                this.limiteB.X = float.Parse(parameters.Substring(10, 4));
                this.limiteB.Y = float.Parse(parameters.Substring(15, 4));

                this.velocidad = 0.1f*float.Parse(parameters.Substring(20, 3));

                this.rectaMovimiento.setAB2D(limiteA, limiteB);
                this.rectaMovimiento.Restart();
            }
            catch
            {
                // Any parse or substring error, such as a string shorter than 23 characters, is
                // reported with the offending string.
                cFunctions.LanzarExcepcion("PETA AL CREAR UNA SIERRA -> " + parameters);
            }

        }

        /// <summary>
        /// Moves from pos to pos + desp along X; a negative desp moves left. Speed is scaled by 0.1
        /// as in SetParameters.
        /// </summary>
        public void SetHorizontal(Vector2 pos, float desp, float speed)
        {
            limiteA = Vector2.Zero; limiteB = Vector2.Zero;
            limiteA.X = pos.X;
            limiteA.Y = pos.Y;

            limiteB.X = pos.X+desp;
            limiteB.Y = pos.Y;
            velocidad = 0.1f*speed;

            this.rectaMovimiento.setAB2D(limiteA, limiteB);
            this.rectaMovimiento.Restart();
        }

        /// <summary>
        /// Same as SetHorizontal but along Y, from pos to pos + desp.
        /// </summary>
        public void SetVertical(Vector2 pos, float desp, float speed)
        {
            limiteA = Vector2.Zero; limiteB = Vector2.Zero;
            limiteA.X = pos.X;
            limiteA.Y = pos.Y;

            limiteB.X = pos.X;
            limiteB.Y = pos.Y + desp;
            velocidad = 0.1f * speed;

            this.rectaMovimiento.setAB2D(limiteA, limiteB);
            this.rectaMovimiento.Restart();
        }

        /// <summary>
        /// Passing false does not move the saw; it starts moving again once a line has been set.
        /// </summary>
        public void SetEstatica(bool e, Vector2 pos)
        {
            this.estatica = e;
            if (this.estatica)
            {
                this.Position2D = pos;
            }

        }

        /// <summary>
        /// Zero speed and a line with both ends at the same point keep a reset saw from moving
        /// until new limits are set.
        /// </summary>
        public void ResetElemento()
        {
            this.Position2D = cFondo.POSICIONATOMARPORCULO2D;

            this.rectaMovimiento.setAB2D(cFondo.POSICIONATOMARPORCULO2D, cFondo.POSICIONATOMARPORCULO2D);
            this.rectaMovimiento.Restart();

            this.velocidad = 0;
            this.direccion = 1;
            this.estatica = false;
        }

        public override void UpdateElemento()
        {
            // Proximity of the selected character with 900 as the distance argument; only the
            // largest value seen is written back to the shared field.
            float factor = cFunctions.DistanceRelationEntreDosPlanos3D(this.dBaseExtendida.PersonajeSeleccionadoActualmente, this, 900);

            if (factor > this.dBaseExtendida.RelacionDistanciaSierraMaxProxima)
            {
                this.dBaseExtendida.RelacionDistanciaSierraMaxProxima = factor;
            }

            if (!this.estatica)
            {

                // At the end of the line the endpoints swap and the line restarts, giving a
                // back-and-forth path between the two limits.
                if (this.rectaMovimiento.EndState)
                {
                    if (this.direccion == 1)
                    {
                        this.rectaMovimiento.setAB2D(this.limiteB, this.limiteA);
                        this.direccion = -1;
                    }
                    else
                    {
                        this.rectaMovimiento.setAB2D(this.limiteA, this.limiteB);
                        this.direccion = 1;
                    }

                    this.rectaMovimiento.Restart();
                }


                this.rectaMovimiento.UpdateUntilEnd(this.velocidad);
                this.Position2D = this.rectaMovimiento.GetActualPoint2D();
            }
            // Spin rate is 0.01 radians per elapsed millisecond (about 0.16 per 16 ms update) and
            // reverses with the direction of travel; static saws spin as well.
            this.PlaneRotation -= 0.01f * this.direccion*dBase.GameTime.ElapsedGameTime.Milliseconds;

            this.lastPos = base.Position;


            // Kill radius is 0.85 of the width, 85 units for the default 100 by 100 saw.
            this.dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(this.Position2D, 0.85f * Scale2D.X, cPersonajeConCola.cTipoMuerte.cortar);
        }

        public void DrawParticulas()
        {
        }
    }
}
