/*
 * A checkpoint that waits until a character is found within half its width. It then marks itself
 * registered, snapshots the game state and appends itself to ListaCheckpointsRegistrados. The
 * snapshot holds the positions of the activated characters and enemies, plus one captured flag per
 * item: cave items first, then exterior items. Once registered, it stops testing for characters
 * and fades down to 0.2.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace SistemaFenlerexNamespace
{
    public class cCheckpoint : cPlano3DAnimado
    {
        /// <summary>
        /// Only the first constructed instance, index 0, calls LoadAllFrames.
        /// </summary>
        static int INDICE_CLASE = 0;
        public int index;

        cBaseExtendida dBaseExtendida;
        cPersonajeConCola personaje;

        bool registrado;
        /// <summary>
        /// Position that ResetElemento restores.
        /// </summary>
        public Vector2 basePosition = Vector2.Zero;
        public List<Vector2> ListaPosicionesPersonajes = new List<Vector2>();
        public List<Vector2> ListaPosicionesEnemigos = new List<Vector2>();
        /// <summary>
        /// Cave and exterior flags share this one list, so a reader must split it using the same
        /// list counts and the same order.
        /// </summary>
        public List<bool> ListaEstadoItemsARecoger = new List<bool>();

        public cCheckpoint(cBaseExtendida dBaseExtendida, Vector2 pos)
            : base(dBaseExtendida, "checkpoint", pos, 128 * Vector2.One, 9, false)
        {
            NombreEspecial = "CheckPoint";
            this.index = INDICE_CLASE;
            INDICE_CLASE++;
            if (index == 0)
                this.LoadAllFrames();
            this.dBaseExtendida = dBaseExtendida;
            this.basePosition = pos;
            ResetElemento();
        }
        /// <summary>
        /// Clears the registered flag but leaves the last snapshot lists as they are.
        /// </summary>
        public void ResetElemento()
        {
            this.Position2D = basePosition;
            personaje = null;
            this.Fading = 1;
            registrado = false;
        }
        public bool Registrado
        {
            get
            {
                return registrado;
            }
        }
        /// <summary>
        /// Marks the checkpoint registered and dimmed without taking a snapshot or adding it to
        /// ListaCheckpointsRegistrados.
        /// </summary>
        public void ForzarRegistrado()
        {
            registrado = true;
            this.Fading = 0.2f;
        }
        /// <summary>
        /// Each list is cleared before it is filled, so the snapshot reflects only the latest
        /// registration.
        /// </summary>
        private void GuardarRegistro()
        {
            //guardando posiciones de personajes
            ListaPosicionesPersonajes.Clear();
            for (int i = 0; i < dBaseExtendida.ListaPersonajesActivados.Count; i++)
                ListaPosicionesPersonajes.Add(dBaseExtendida.ListaPersonajesActivados[i].Position2D);
            //guardando posiciones de enemigos
            ListaPosicionesEnemigos.Clear();
            for (int i = 0; i < dBaseExtendida.ListaEnemigosActivados.Count; i++)
                ListaPosicionesEnemigos.Add(dBaseExtendida.ListaEnemigosActivados[i].Position2D);
            //ESTADO cogidos items caverna
            ListaEstadoItemsARecoger.Clear();
            for (int i = 0; i < dBaseExtendida.ListaItemsParaRecogerActivadosCaverna.Count; i++)
                ListaEstadoItemsARecoger.Add(dBaseExtendida.ListaItemsParaRecogerActivadosCaverna[i].ItemCapturado);
            //ESTADO cogidos items exterior
            for (int i = 0; i < dBaseExtendida.ListaItemsParaRecogerActivadosExterior.Count; i++)
                ListaEstadoItemsARecoger.Add(dBaseExtendida.ListaItemsParaRecogerActivadosExterior[i].ItemCapturado);
        }
        public override void UpdateElemento()
        {
            Update(24);
            if (registrado)
            {
                //es para bajarle el fading suavemente hasta 0.2f
                DecrementarFading(2);
                // Clamps the fade so a registered checkpoint stays dimly visible at 0.2.
                if (Fading < 0.2)
                {
                    Fading = 0.2f;
                }
            }
            else
            {
                personaje = null;
                // The trigger radius is half of Scale.X, and any character returned here registers
                // the checkpoint.
                personaje = dBaseExtendida.GetPersonajeEnPosicionYRadio(this.Position2D, 0.5f * Scale.X);
                if (personaje != null)
                {
                    registrado = true;
                    // The snapshot is taken before the checkpoint joins the registered list.
                    GuardarRegistro();
                    dBaseExtendida.ListaCheckpointsRegistrados.Add(this);
                }
            }
        }
    }
}
