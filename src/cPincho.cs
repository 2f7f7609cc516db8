/*
 * Spike obstacle that can move back and forth along a straight line and kills a cPersonajeConCola
 * inside its bounds. It is set up either by SetTipoPrefija, which takes distance and speed from an
 * enum, or by SetParameters, which parses them from a text code. Both set the orientation and, for
 * a moving spike, the end points of the cRecta. UpdateElemento then walks that line, swapping its
 * ends each time a pass finishes, and runs the kill check every frame. ResetElemento, which the
 * constructor also calls, parks the spike and stops it.
 */
using System;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cPincho : cPlano3D
    {
        public enum cTipoPrefija { pNoMovement = 0, p100, p200, p300, p400 }
        
        /// <summary>
        /// Shared counter: each new spike takes its current value as index, so instances are
        /// numbered 0, 1, 2 in creation order; nothing here resets it.
        /// </summary>
        private static int INDICE_CLASE = 0;
        public int index;

        private cBaseExtendida dBaseExtendida;
        private bool horizontal = true;

        /// <summary>
        /// Step passed to cRecta.UpdateUntilEnd; 0 keeps the spike still, and UpdateElemento then
        /// leaves Position2D alone.
        /// </summary>
        private float velocidad;
        /// <summary>
        /// 1 while travelling from limiteA to limiteB, and -1 on the way back.
        /// </summary>
        private float direccion = 1.0f;

        private Vector2 limiteA, limiteB;
        private cRecta rectaMovimiento;


        //------------------------------------------
        public cPincho(cBaseExtendida dBaseExtendida, Vector2 pos)
            : base(dBaseExtendida, "pinchos", pos, new Vector2(200, 100) )
        {
            NombreEspecial = "Pincho";
            index = INDICE_CLASE;
            INDICE_CLASE++;

            this.dBaseExtendida = dBaseExtendida;
            rectaMovimiento = new cRecta(dBase);
            
            ResetElemento();
        }


        //------------------------------------------
        private bool Horizontal
        {
            set
            {
                horizontal = value;
                // A horizontal spike keeps 200x100 with no rotation; a vertical one swaps the
                // scale to 100x200 and rotates by -90 degrees.
                if (horizontal)
                {
                    Scale2D = new Vector2(200, 100);
                    PlaneRotation = 0.0f;
                }
                else
                {
                    Scale2D = new Vector2(100, 200);
                    PlaneRotation = -(float)(Math.PI / 2.0);
                }

            }
        }

        //------------------------------------------
        private float GetValorPrefija(cTipoPrefija tipoPrefija)
        {
            // Travel distance for each enum value; pNoMovement and any other value give 0.
            switch (tipoPrefija)
            {
                case cTipoPrefija.p100: return 100.0f;
                case cTipoPrefija.p200: return 200.0f;
                case cTipoPrefija.p300: return 300.0f;
                case cTipoPrefija.p400: return 400.0f;
            }

            return 0.0f;
        }

        //------------------------------------------
        private float GetVelocidadPrefija(cTipoPrefija tipoPrefija)
        {
            // Longer travel gets a smaller step: p100 uses 0.1 and p400 uses 0.02.
            switch (tipoPrefija)
            {
                case cTipoPrefija.p100: return 0.1f;
                case cTipoPrefija.p200: return 0.08f;
                case cTipoPrefija.p300: return 0.04f;
                case cTipoPrefija.p400: return 0.02f;
            }

            return 0.0f;
        }

        //---------------------------------------------------------------------------
        // Pincho con prefijado
        public void SetTipoPrefija(Vector2 pos, cTipoPrefija tipoPrefija, bool h, bool movible)
        {
            Horizontal = h;

            if (movible)
            {
                // A horizontal spike travels along Y and a vertical one along X, both from pos in
                // the positive direction; for example, a horizontal spike at (50,20) with p300
                // runs from (50,20) to (50,320).
                if (horizontal)
                {
                    limiteA = Vector2.Zero;
                    limiteB = Vector2.Zero;

                    limiteA.X = pos.X;
                    limiteA.Y = pos.Y;

                    limiteB.X = pos.X;
                    limiteB.Y = pos.Y + GetValorPrefija(tipoPrefija);
                    rectaMovimiento.setAB2D(limiteA, limiteB);
                    rectaMovimiento.Restart();
                }
                else
                {
                    limiteA = Vector2.Zero;
                    limiteB = Vector2.Zero;

                    limiteA.X = pos.X;
                    limiteA.Y = pos.Y;

                    limiteB.X = pos.X + GetValorPrefija(tipoPrefija);
                    limiteB.Y = pos.Y;
                    rectaMovimiento.setAB2D(limiteA, limiteB);
                    rectaMovimiento.Restart();
                }

                // pNoMovement gets a zero step here, so the spike stays still even when movible is
                // true.
                velocidad = GetVelocidadPrefija(tipoPrefija);
            }
            else
            {
                // When the spike does not move, the limits and the line keep their previous
                // values; this method never sets Position2D.
                velocidad = 0;
            }
        }

        //---------------------------------------------------------------------------
        // Pincho con indicaciones al lado
        public void SetParameters(Vector2 pos, string parameters, bool h)
        {
            Horizontal = h;

            // With NO_PARAMETRO, only the orientation changes and the earlier speed is kept.
            if (parameters != cNivelPlugemonGenerico.NO_PARAMETRO) // con parámetros
            {
                try
                {
                    if (horizontal)
                    {
                        limiteA = Vector2.Zero;
                        limiteB = Vector2.Zero;

                        limiteA.X = pos.X;
                        limiteA.Y = pos.Y;

                        limiteB.X = pos.X;
                        // Characters 0 to 3 hold the travel distance and characters 5 to 8 hold
                        // the step times 10, while character 4 is skipped; "0250 0005" gives a
                        // travel of 250 and a step of 0.5.
                        limiteB.Y = pos.Y + float.Parse(parameters.Substring(0, 4));
                        rectaMovimiento.setAB2D(limiteA, limiteB);
                        rectaMovimiento.Restart();
                    }
                    else
                    {
                        limiteA = Vector2.Zero;
                        limiteB = Vector2.Zero;

                        limiteA.X = pos.X;
                        limiteA.Y = pos.Y;

                        limiteB.X = pos.X + float.Parse(parameters.Substring(0, 4));
                        limiteB.Y = pos.Y;
                        rectaMovimiento.setAB2D(limiteA, limiteB);
                        rectaMovimiento.Restart();
                    }

                    velocidad = 0.1f * float.Parse(parameters.Substring(5, 4));
                }
                catch
                {
                    // A string shorter than nine characters, or a field that is not a number, ends
                    // up here with the raw string in the message.
                    cFunctions.LanzarExcepcion("PETA AL CREAR UN PINCHO -> " + parameters);                                                                 
                }
            }

        }

        //---------------------------------------------------------------------------
        public void ResetElemento()
        {
            // Parks the spike at the shared off position and collapses the line onto that point,
            // so a stopped spike has no travel left.
            Position2D = cFondo.POSICIONATOMARPORCULO2D;
            rectaMovimiento.setAB2D(cFondo.POSICIONATOMARPORCULO2D, cFondo.POSICIONATOMARPORCULO2D);
            rectaMovimiento.Restart();

            velocidad = 0.0f;
            direccion = 1.0f;
        }

  
        //---------------------------------------------------------------------------
        public override void UpdateElemento()
        {
            // The kill check after this block runs at any speed; its box is 70% of Scale2D, which
            // is 140x70 for a horizontal spike.
            if (velocidad != 0)
            {
                // At the end of a pass the ends are swapped and the line is restarted, which makes
                // the spike move back and forth between limiteA and limiteB.
                if(rectaMovimiento.EndState)
                {
                    if (direccion == 1)
                    {
                        rectaMovimiento.setAB2D(limiteB, limiteA);
                        direccion = -1;
                    }
                    else
                    {
                        rectaMovimiento.setAB2D(limiteA, limiteB);
                        direccion = 1;
                    }

                    rectaMovimiento.Restart();
                }

                // The line advances first and the point is read afterwards, so Position2D follows
                // the line within the same frame.
                rectaMovimiento.UpdateUntilEnd(velocidad);
                Position2D = rectaMovimiento.GetActualPoint2D();
            }

            //Aunque no tengas velocidad si metes a un personaje con cola lo matas
            dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnLimites(Position2D, 0.7f * Scale2D, cPersonajeConCola.cTipoMuerte.pinchar);
        }

    }
}
