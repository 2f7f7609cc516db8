/*
 * Moves a water plane up and down between two heights as a tide and tests every character in
 * cBaseExtendida.ListaPersonajes against the plane's rectangle on each update. It rises from its
 * starting height to limiteSuperior, reverses, and falls back. At each limit,
 * cTemporizadorEnCadaEstado holds it still for tiempoEnCadaEstado before it moves again.
 * ResetElemento puts the plane back at its starting position.
 */
using Microsoft.Xna.Framework;


namespace SistemaFenlerexNamespace
{
    public class cAgua : cPlano3DAnimado
    {
        public int index;
        /// <summary>
        /// Shared by every instance and never reset, so only the first water plane created loads
        /// the animation frames.
        /// </summary>
        static int INDICE_CLASE = 0;
        cBaseExtendida dBaseExtendida;
        public float velocidadMarea = 40;
        public float limiteSuperior;
        public float limiteInferior;
        public float tiempoEnCadaEstado;
        public Vector2 basePosition = Vector2.Zero;
        cTimer temporizadorEnCadaEstado;
        public bool subiendo = true;
        public bool EsAgua = true;
        Vector4 areaAccion;
        public cAgua(cBaseExtendida dBaseExtendida,
            Vector2 pos,
            Vector2 sca,
            float limiteSuperior,
            float velocidadMarea,
            float tiempoEnCadaEstado)
            : base(dBaseExtendida, "agua_250_125", pos, sca, 5, false)
        {
            this.NombreEspecial = "Agua";
            this.index = INDICE_CLASE;
            INDICE_CLASE++;
            if (index == 0)
            {
                this.LoadAllFrames();
            }
            this.dBaseExtendida = dBaseExtendida;
            this.basePosition = pos;
            this.limiteSuperior = limiteSuperior;
            // The starting Y is the lower limit, so the tide begins at its lowest point and rises
            // first.
            this.limiteInferior = pos.Y;
            this.velocidadMarea = velocidadMarea;
            this.tiempoEnCadaEstado = tiempoEnCadaEstado;
            this.temporizadorEnCadaEstado = new cTimer(dBaseExtendida);
            this.ResetElemento();

        }


        public void ResetElemento()
        {
            this.Position2D = basePosition;
            EsAgua = true;
        }

        public override void UpdateElemento()
        {
            // Passes 18 to the base Update, the same call cBolaSaltarina makes with its animation
            // speed.
            this.Update(18);
            float temp;
            // Movement happens only while the timer reports zero, so reloading it at a limit
            // pauses the tide there.
            if (temporizadorEnCadaEstado.GetZero())
            {
                temp = this.Position2D.Y;

                if (subiendo)
                {
                    // velocidadMarea is in units per second and is scaled by the frame time: at 40
                    // and a 16 ms frame, Y grows by 0.64.
                    temp += velocidadMarea * dBase.GameTime.ElapsedGameTime.Milliseconds/1000;
                    // An overshoot is clamped to the limit, so the water never passes either
                    // bound.
                    if (temp > limiteSuperior)
                    {
                        temporizadorEnCadaEstado.ActualTime = tiempoEnCadaEstado;
                        subiendo = false;
                        temp = limiteSuperior;
                    }
                }
                else
                {
                    temp -= velocidadMarea * dBase.GameTime.ElapsedGameTime.Milliseconds / 1000;
                    if (temp < limiteInferior)
                    {
                        temporizadorEnCadaEstado.ActualTime = tiempoEnCadaEstado;
                        subiendo = true;
                        temp = limiteInferior;
                    }
                }

                this.Position2D = new Vector2(this.Position2D.X, temp);
                  
            }
            temporizadorEnCadaEstado.Update();
            // areaAccion holds the edges of the plane's rectangle: X and Y are left and right, Z
            // and W are bottom and top, each half the scale away from the centre.
            this.areaAccion.X = this.Position2D.X - 0.5f * this.Scale2D.X;
            this.areaAccion.Y = this.Position2D.X + 0.5f * this.Scale2D.X;
            this.areaAccion.Z = this.Position2D.Y - 0.5f * this.Scale2D.Y;
            this.areaAccion.W = this.Position2D.Y + 0.5f * this.Scale2D.Y;
            int t; for (t = 0; t < dBaseExtendida.ListaPersonajes.Count; t++)
            {
                dBaseExtendida.ListaPersonajes[t].ComprobarAhogamiento(areaAccion, "UpdateMarea", EsAgua); 
            }
        }

    }}
