/*
 * Implements a collectible that captures itself when any character comes within 0.75 × its X
 * scale. Capturing plays a sound, starts the points popup, and switches to the collected
 * animation; the item then dims and fades out. A recarga item gives 25 points and a recharge to
 * the character, and a simple item gives 10. ResetElemento returns the item to an uncollected
 * simple item at its base position, so SetTipo must come after any reset. Activar hands the points
 * popup to the level's shared list.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cItemParaRecoger : cPlano3DAnimado
    {
        /// <summary>
        /// Class-wide counter. The instance that receives index 0 loads the animation frames for
        /// all items.
        /// </summary>
        private static int INDICE_CLASE = 0;
        public int index;
        private cBaseExtendida dBaseExtendida;

        private cPersonajeConCola personaje;
        private bool itemCapturado;
        private cPuntoGanado puntoGanado;

        /// <summary>
        /// Shared by all items and created by the first constructor that finds them null. Stop
        /// before Play restarts a sound that is already playing.
        /// </summary>
        private static cSound sonidoCogerItem1;
        private static cSound sonidoCogerItem2;

        public Vector2 basePosition = Vector2.Zero;

        public enum cTipo
        {
            simple,
            recarga
        }

        private cTipo tipo;

        public cItemParaRecoger(cBaseExtendida dBaseExtendida, Vector2 pos)
            : base(dBaseExtendida, "itemParaRecoger2", pos, 090 * Vector2.One, 10, false)
        {
            this.NombreEspecial = "ItemParaRecoger";

            this.index = cItemParaRecoger.INDICE_CLASE;
            cItemParaRecoger.INDICE_CLASE += 1;

            if (this.index == 0)
            {
                this.LoadAllFrames();
            }

            this.dBaseExtendida = dBaseExtendida;

            this.basePosition = pos;

            this.puntoGanado = new cPuntoGanado(dBaseExtendida, pos);

            if (cItemParaRecoger.sonidoCogerItem1 == null)
            {
                cItemParaRecoger.sonidoCogerItem1 = new cSound(dBase, "sonidoCogerItem1", false);
            }

            if (cItemParaRecoger.sonidoCogerItem2 == null)
            {
                cItemParaRecoger.sonidoCogerItem2 = new cSound(dBase, "sonidoCogerItem2", false);
            }

            this.ResetElemento();
        }

        public void SetTipo(cTipo tipo)
        {
            this.tipo = tipo;

            switch (tipo)
            {
                case cTipo.recarga:
                    this.SetBaseTextureName("itemParaRecoger1", 10);
                    break;
                case cTipo.simple:
                    this.SetBaseTextureName("itemParaRecoger2", 10);
                    break;
            }
        }

        /// <summary>
        /// Each call adds the popup to the list again.
        /// </summary>
        public void Activar()
        {
            this.dBaseExtendida.ListaPuntosGanados.Add(this.puntoGanado);
        }

        public void ResetElemento()
        {
            this.Position2D = this.basePosition;
            this.personaje = null;
            this.Fading = 1.0f;
            this.itemCapturado = false;
            this.SetBaseTextureName("itemParaRecoger1", 10);
            // A random starting frame keeps neighbouring items out of step with each other.
            this.SetAleatFrame();
            this.LuzMaxima = 1.0f;

            // Every reset makes the item simple, which discards any earlier SetTipo.
            this.tipo = cTipo.simple;
            this.SetBaseTextureName("itemParaRecoger2", 10);

            this.puntoGanado.Reset();
        }

        public bool ItemCapturado
        {
            get { return itemCapturado; }
        }

        /// <summary>
        /// The itemCapturado flag makes repeat calls do nothing until ResetElemento clears it.
        /// </summary>
        public void Capturar()
        {
            if (!this.itemCapturado)
            {
                this.itemCapturado = true;
                switch (this.tipo)
                {
                    case cTipo.recarga:
                        // A direct call with no character (a checkpoint restoring the item)
                        // gives the recharge back to the king.
                        (this.personaje ?? this.dBaseExtendida.NivelActual.PersonajeRey).IncrementarPoderSobrecargadorPorCapturaDeItem();

                        this.puntoGanado.Activar(this.Position2D, 2.0f, cPuntoGanado.cTipo.valor25);

                        this.SetBaseTextureName("itemRecogido1", 7);

                        cItemParaRecoger.sonidoCogerItem1.Stop();
                        cItemParaRecoger.sonidoCogerItem1.Play();
                        break;
                    case cTipo.simple:
                        this.puntoGanado.Activar(this.Position2D, 2.0f, cPuntoGanado.cTipo.valor10);

                        this.SetBaseTextureName("itemRecogido2", 7);

                        cItemParaRecoger.sonidoCogerItem2.Stop();
                        cItemParaRecoger.sonidoCogerItem2.Play();
                        break;
                }

                this.Reset();
            }
        }

        public override void UpdateElemento()
        {
            // Once captured, the light dims, the collected animation plays once, and fading starts
            // only when that animation ends. The popup keeps moving throughout.
            if (this.itemCapturado)
            {
                this.DecrementarLuzMaxima(2);

                this.UpdateUntilEnd(24);
                if (this.EndState)
                {
                    this.DecrementarFading(2.0f);
                }

                this.puntoGanado.UpdateMovimiento();
            }
            else
            {
                this.Update(24);

                this.personaje = null;
                // The pickup radius is three quarters of the X scale; a scale of 90 gives 67.5.
                this.personaje = dBaseExtendida.GetPersonajeEnPosicionYRadio(this.Position2D, 0.75f * this.Scale.X);
                if (this.personaje != null)
                {
                    this.Capturar();
                }
            }
        }

        /// <summary>
        /// The popup is registered with the item so that it is drawn alongside it.
        /// </summary>
        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();

            if (this.puntoGanado != null)
            {
                this.puntoGanado.MeterEnListaobjetos3D();
            }
        }


        public override void Draw()
        {
            base.Draw();
        }
    }
}
