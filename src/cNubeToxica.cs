/*
 * Defines a stationary animated hazard: a 400x400 plane with seven frames, tilted by an angle
 * given in degrees. Each update advances the animation and runs the shared drowning check around
 * its centre. The static counter makes only the first instance created load the frames, and every
 * later instance reuses them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using FarseerPhysics;

namespace SistemaFenlerexNamespace
{
    public class cNubeToxica : cPlano3DAnimado
    {
        /// <summary>
        /// Shared by all instances and never decremented, so frames load only once per run.
        /// </summary>
        static int INDICE_CLASE = 0; //para saber si lo lanzo en primer lugar y cargar sus cosas a la memoria.
        const int SALTO_MAXIMO = 1300;
        const int SALTO_MINIMO = 600;

        //Variables
        public int index;
        cBaseExtendida dBaseExtendida;

        public cNubeToxica(cBaseExtendida dBaseExtendida,
            Vector2 pos, float grados)
            : base(dBaseExtendida, "nubeToxica",
            pos, new Vector2(400, 400), 7, false)
        {
            this.NombreEspecial = "NubeToxica";

            //Parametros base de objeto animado
            this.index = cNubeToxica.INDICE_CLASE;
            INDICE_CLASE++;
            if (index == 0)
            {
                LoadAllFrames();
            }

            this.dBaseExtendida = dBaseExtendida;

            //Grados de inclinacion
            this.Grados = grados;

            //Segundo reseteo
            ResetElemento();
        }

        public override void Disable()
        {
            base.Disable();
        }

        //Propiedades
        public float Grados
        {
            set
            {
                // Write-only; the value is converted to radians before storing, e.g. 90 becomes
                // about 1.5708.
                PlaneRotation = MathHelper.ToRadians(value);
            }
        }

        public void ResetElemento()
        {
        }

        public override void UpdateElemento()
        {
            base.Update(13);

            // The radius is half the width, 200 at the default size, and the death type passed is
            // ahogar.
            dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(this.Position2D, 0.5f * this.Scale2D.X, cPersonajeConCola.cTipoMuerte.ahogar);
        }
    }
}
