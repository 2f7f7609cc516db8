/*
 * Holds four debris pieces and a blood particle emitter for one character's enemy deaths. Activar
 * launches every piece from a point with a given scale and starts a 0.25-second blood timer. While
 * that timer runs, each Update adds one particle at the activation point; each Update also moves
 * the pieces. Reset returns the pieces to their defaults.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Manager de las partes de un enemigo que salen disparadas al morir.
    /// </summary>
    public class cManejadorCachosEnemigo
    {
        private const int MAXIMO_CACHOS = 4;

        cBaseExtendida dBaseExtendida;
        List<cCachos> listaCachos = new List<cCachos>();

        private cTimer temporizadorSangre;
        private cExplosionEnemigo2D explosionEnemigo2D;

        Vector3 posicionDeActivacion;

        float scaleMultiplier = 1;

        public cManejadorCachosEnemigo(cBaseExtendida dBaseExtendida, int indexPersonaje)
        {
            this.dBaseExtendida = dBaseExtendida;

            for (int i = 0; i < MAXIMO_CACHOS; i++)
            {
                // Texture suffixes run 2, 3, 4, 1 for i = 0 to 3; the starting positions differ
                // per piece and per indexPersonaje.
                listaCachos.Add(new cCachos(dBaseExtendida, "explosionEnemigo_" + ((i+1) % (MAXIMO_CACHOS) + 1).ToString(), new Vector2(777777 -1000*i, -888888-1000*indexPersonaje) ,indexPersonaje));
            }

            temporizadorSangre = new cTimer(dBaseExtendida);

            explosionEnemigo2D = new cExplosionEnemigo2D(dBaseExtendida, null);
        }

        public void AddCachosAListaDeBackLight(List<cPlano3D> listaObjetosBackLight)
        {
            for (int i = 0; i < listaCachos.Count; i++)
            {
                listaObjetosBackLight.Add(listaCachos[i]);
            }
        }

        /// <summary>
        /// Pone los cachos a default
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < listaCachos.Count; i++)
            {
                listaCachos[i].Reset(true);
            }
        }

        /// <summary>
        /// Activa los cachos y la sangre en la posición dada
        /// </summary>
        public void Activar(Vector2 pos, float scaleMultiplier)
        {
            this.scaleMultiplier = scaleMultiplier;
            // Only X and Y are copied, so Z keeps its default of 0.
            posicionDeActivacion.X = pos.X;
            posicionDeActivacion.Y = pos.Y;
            for (int i = 0; i < listaCachos.Count; i++)
            {
                listaCachos[i].Activar(pos, scaleMultiplier, cCachos.cTipo.enemigo);
            }
            temporizadorSangre.ActualTime = 0.25f;
        }

        public void Update()
        {
            for (int i = 0; i < listaCachos.Count; i++)
            {
                listaCachos[i].UpdateMovimiento(); ;
            }

            if (temporizadorSangre.GetZero() == false)
            {
                // The second argument jitters by -20 to 19 in X and -5 to 4 in Y, both times
                // scaleMultiplier, because the upper bound of Next is exclusive.
                explosionEnemigo2D.AddParticle(posicionDeActivacion, scaleMultiplier * (-20 + dBaseExtendida.Random.Next(0, 40)) * Vector3.UnitX + scaleMultiplier * (-5 + dBaseExtendida.Random.Next(0, 10)) * Vector3.UnitY);
            }
            temporizadorSangre.Update();

            explosionEnemigo2D.Update();
        }

        public void MeterEnListaobjetos3D()
        {
            for (int i = 0; i < listaCachos.Count; i++)
            {
                listaCachos[i].MeterEnListaobjetos3D();
            }
        }

        public void Draw()
        {
            // Particles are drawn first, with the pieces over them.
            explosionEnemigo2D.Draw();
            for (int i = 0; i < listaCachos.Count; i++)
            {
                listaCachos[i].Draw();
            }
        }
    }
}
