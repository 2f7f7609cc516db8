/*
 * An animated socket that owns a portal. While idle, each update checks whether the selected
 * character is Rey, PuedeSobrecargar and Enganchable and is within rangoDeteccion. If so, it
 * overloads that character, activates the level's portals, frees plugemons, turns PortalMaestro
 * into an activated master exit portal, resets input and plays a sound. From then on it brightens
 * and plays its animation; otherwise it dims and holds frame 0.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cEnchufeSobrecargador : cPlano3DAnimado
    {
        /// <summary>
        /// Counts constructed instances. Only the instance given index 0 loads the animation
        /// frames.
        /// </summary>
        private static int INDICE_CLASE = 0;
        private const float TIEMPO_ANTES_DE_VOLVER_A_CAPTURAR = 0.5f;
        public int index;
        cBaseExtendida dBaseExtendida;

        private enum cEstado { vacio }
        private cEstado estado;

        //atributos extra
        //rango de accion
        protected float rangoDeteccion = 24;
        private bool sobrecargando;





        public cPortal PortalMaestro;






        private static cSound sonidoSobrecargar;
        public cEnchufeSobrecargador(cBaseExtendida dBaseExtendida, Vector2 pos)
            : base(dBaseExtendida, "enchufeSobrecargador", pos,new Vector2(360*1f,180*1), 9, false)
        {
            NombreEspecial = "EnchufeSobrecargador";
            
            index = INDICE_CLASE;
            INDICE_CLASE++;
            if (index == 0)
            {
                LoadAllFrames();
            }
            this.dBaseExtendida = dBaseExtendida;
            // This replaces the field's initial 24, so the character must come within 45 units.
            this.rangoDeteccion = 45;

            PortalMaestro = new cPortal(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D, true);



            // One sound is shared by every instance and is created by the first constructor that
            // finds it null.
            if (sonidoSobrecargar == null)
            {
                sonidoSobrecargar = new cSound(dBase, "sonidoSobrecargar", false);
            }

            ResetElemento();

        }

        public void AddEnchufeAListaObjetosBackLight(System.Collections.Generic.List<cPlano3D> listaObjetosBackLight)
        {
        }

        /// <summary>
        /// The portal belongs to this socket, so disabling, registering and drawing are all passed
        /// on to it.
        /// </summary>
        public override void Disable()
        {
            base.Disable();
            PortalMaestro.Disable();
        }

        public void ResetElemento()
        {
            estado = cEnchufeSobrecargador.cEstado.vacio;
            sobrecargando = false;
            LuzMaxima = 0f;
            PortalMaestro.ResetElemento();
        }

        public void DejarDeSobrecargar(bool porTodosLosOtrosPersonajesLiberados)
        {
            
        }

        



        public override void UpdateElemento()
        {

            PortalMaestro.UpdateElemento();

            switch (estado)
            {
                // This check runs only while sobrecargando is false, which only ResetElemento
                // restores, so the overload fires once per reset.
                case cEstado.vacio:
                    //comprobar que soy un rey
                    if (!sobrecargando && dBaseExtendida.PersonajeSeleccionadoActualmente.Rey && dBaseExtendida.PersonajeSeleccionadoActualmente.PuedeSobrecargar)
                    {
                        //que soy spiderman
                        if (dBaseExtendida.PersonajeSeleccionadoActualmente.Enganchable
                            && Vector2.Distance(Position2D, dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D) < rangoDeteccion)
                        {
                            dBaseExtendida.PersonajeSeleccionadoActualmente.SobrecargarTemporalmente();

                            dBaseExtendida.NivelActual.ActivarPortales();
                            dBaseExtendida.NivelActual.DesesclavizarPlugemons();
                            PortalMaestro.Maestro = true;
                            PortalMaestro.EsPortalDeSalida();

                            // The exit portal is placed 180 units along +Y from the socket, unless
                            // PosicionPortalSalidaParaRey differs from its default, in which case
                            // that position is used.
                            if (dBaseExtendida.PosicionPortalSalidaParaRey == dBaseExtendida.POSICION_POR_DEFECTO_PARA_SALIDA_DE_REY)
                            {

                            PortalMaestro.Position2D = Position2D + 180 * Vector2.UnitY;
                            }
                            else
                            {
                            PortalMaestro.Position2D = dBaseExtendida.PosicionPortalSalidaParaRey;
                            }
                            PortalMaestro.Activar("UpdateConexions");

                            dBase.Input.Reset(0.25f, 0.5f);
                                
                            sonidoSobrecargar.Play();
                            

                                sobrecargando = true;


                     
                        }
                    }
                    break;
            }

            // While overloading, the light ramps up and the animation plays at 24. Otherwise the
            // light ramps down and frame 0 is held.
            if (sobrecargando)
            {
                IncrementarLuzMaxima(2f);

                Update(24f);
            }
            else
            {
                DecrementarLuzMaxima(2f);
                ForceFrameByIndex(0);
            }
        }

        public override void MeterEnListaobjetos3D()
        {

            base.MeterEnListaobjetos3D();
            if (PortalMaestro != null)
            {
                PortalMaestro.MeterEnListaobjetos3D();
            }
        }


        public override void Draw()
        {
            
            base.Draw();
            PortalMaestro.Draw();
            
        }
}
}
