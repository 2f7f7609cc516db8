/*
 * Manages the pieces a character breaks into, together with a short burst of blood. Nine pieces
 * are created once per character and reused: Activar gives each piece its texture and starts it at
 * a point, and it also starts a short timer during which Update adds blood particles. Update,
 * MeterEnListaobjetos3D and Draw pass each call on to every piece and to the blood effect, and the
 * owner calls them every frame.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using System.Collections.Generic;


namespace SistemaFenlerexNamespace
{
    public class cManejadorCachosPersonaje
    {
        /// <summary>
        /// Number of pieces, also used as the modulus when picking each piece's texture number.
        /// </summary>
        private const int MAXIMO_CACHOS = 9;

        private cBaseExtendida dBaseExtendida;

        List<cCachos> listaCachos = new List<cCachos>();

        cTimer temporizadorSangre;
        cManchaSangre2D manchaSangre2D;
        Vector3 posicionDeActivacion;

        private string sufijo = "";

        public cManejadorCachosPersonaje(cBaseExtendida dBaseExtendida, int indexPersonaje)
        {
            this.dBaseExtendida = dBaseExtendida;

            for (int i = 0; i < MAXIMO_CACHOS; i++)
            {
                // Texture number ((i+1) % 9) + 1 gives 2 through 9 for i = 0..7 and 1 for i = 8,
                // so each of the nine textures is used once; the start position differs by piece
                // index and by character index.
                listaCachos.Add(new cCachos(dBaseExtendida, "explosionCachoRey_" + (((i+1)%MAXIMO_CACHOS) + 1).ToString(), new Vector2(777777 - 1000*i, -888888 - 1000*indexPersonaje), indexPersonaje));
            }

            this.temporizadorSangre = new cTimer(this.dBaseExtendida);
            // One blood effect per manager, created with a null second argument.
            this.manchaSangre2D = new cManchaSangre2D(dBaseExtendida, null);
        }

        /// <summary>
        /// Appends every piece to the caller's list; calling this twice adds duplicates.
        /// </summary>
        public void AddCachosAListaDeBackLight(List<cPlano3D> listaObjetosBackLight)
        {
            for (int i = 0; i < this.listaCachos.Count; i++)
            {
                listaObjetosBackLight.Add(this.listaCachos[i]);
            }
        }

        public void Reset()
        {
            for (int i = 0; i < this.listaCachos.Count; i++)
            {
                this.listaCachos[i].Reset(true);
            }
        }

        public void Activar(Vector2 pos, bool rey)
        {
            // Cleared before the check so a non-king activation after a king one drops the "Rey"
            // suffix.
            this.sufijo = "";
            if (rey)
            {
                this.sufijo = "Rey";
            }

            for (int i = 0; i < this.listaCachos.Count; i++)
            {
                // Uses the same numbering as the constructor, so piece i always keeps the same
                // texture number, with or without the "Rey" suffix.
                this.listaCachos[i].TextureNameWithManualSufix("explosionCacho" + this.sufijo + "_" + (((i+1)%MAXIMO_CACHOS) + 1).ToString());
            }

            // Only X and Y are copied; Z keeps its earlier value and starts at zero.
            this.posicionDeActivacion.X = pos.X;
            this.posicionDeActivacion.Y = pos.Y;

            for (int i = 0; i < this.listaCachos.Count; i++)
            {
                this.listaCachos[i].Activar(pos, 1, cCachos.cTipo.personaje);
            }

            // Starts the blood burst; Update adds particles until this timer reaches zero.
            this.temporizadorSangre.ActualTime = 0.25f;
        }

        public void Update()
        {
            for (int i = 0; i < this.listaCachos.Count; i++)
            {
                this.listaCachos[i].UpdateMovimiento();
            }

            // Checked before the timer update, so a particle is also added on the update in which
            // the timer reaches zero.
            if (!this.temporizadorSangre.GetZero())
            {
                this.manchaSangre2D.AddParticle(this.posicionDeActivacion, Vector3.Zero);
            }

            this.temporizadorSangre.Update();

            this.manchaSangre2D.Update();
        }

        public void MeterEnListaobjetos3D()
        {
            for (int i = 0; i < this.listaCachos.Count; i++)
            {
                this.listaCachos[i].MeterEnListaobjetos3D();
            }
        }

        public void Draw()
        {

            for (int i = 0; i < this.listaCachos.Count; i++)
            {
                this.listaCachos[i].Draw();
            }

            this.manchaSangre2D.Draw();
        }
    }
}
