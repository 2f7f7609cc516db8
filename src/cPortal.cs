/*
 * Teleport portal run by a five-state machine in UpdateElemento. An active portal that is a master
 * or has a link captures a nearby cPersonajeConCola, pulls it to its centre, fades it out and
 * waits for the camera to settle. It then either releases the character (master and exit portals)
 * or fades it back in at the linked portal. Activation and deactivation animate the scale along
 * splines. Each portal's cooldown timer gates its captures, and the source portal pushes up the
 * destination's timer. A second plane, the antenna, follows the portal for position, drawing,
 * registration and disabling.
 */
using System;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cPortal : cPlano3DAnimado
    {
        /// <summary>
        /// Counts constructed portals; only the first one, with index 0, calls LoadAllFrames.
        /// </summary>
        static int INDICE_CLASE = 0;
        public int index;

        private cBaseExtendida dBaseExtendida;

        /// <summary>
        /// One-way link set by AddLinkedPortal on this portal only; master portals never get one.
        /// </summary>
        private cPortal linkedPortal = null;
        private enum cEstado { activado, desactivado, haciaTransicion, personajeEnTransicion, desdeTransicion }
        private cEstado estado;

        /// <summary>
        /// The character being moved through the portal; it is set from capture until release or
        /// unhooking, and cleared at the start of each active-frame search.
        /// </summary>
        private cPersonajeConCola personaje = null;
        private bool maestro;
        
        private bool deInicioDePartida;
        private bool deSalida;

        /// <summary>
        /// Scale animations: activation grows from 0.0001 past 310 and settles at 180, and
        /// deactivation runs the same points in reverse.
        /// </summary>
        private cSpline splineActivacion;
        private cSpline splineDesactivacion;
        private cSpline splineParaLlevarPersonajeACentro;

        /// <summary>
        /// Camera position from the previous frame, used in personajeEnTransicion to tell whether
        /// the camera is still moving.
        /// </summary>
        private Vector3 cameraPositionAnterior = Vector3.Zero;

        /// <summary>
        /// Capture is possible only while this timer is at zero; a source portal sets it on its
        /// destination.
        /// </summary>
        public cTimer temporizadorEntreUsos;
        public bool Debug;

        private static string NOMBRE_TEXTURA_PORTAL_DE_INICIO = "antenaPortalDeInicio";
        private static string NOMBRE_TEXTURA_PORTAL_MAESTRO = "antenaPortalMaestro";
        private static string NOMBRE_TEXTURA_PORTAL = "portal";
        private static string NOMBRE_TEXTURA_ANTENA_PORTAL = "antenaPortal";
        
        private cPlano3D fondoAntenaPortal;
        /// <summary>
        /// Set by Activar and consumed on the first active frame with non-zero fading.
        /// </summary>
        private bool activarSonido;

        //------------------------------------------
        public cPortal(cBaseExtendida dBaseExtendida, Vector2 pos, bool maestro): 
                   base(dBaseExtendida, "portal", pos, 180f*Vector2.One, 11, false)
        {
            NombreEspecial = "Portal";
            index = INDICE_CLASE;
            INDICE_CLASE++;
            if (index == 0)
            {
                LoadAllFrames();
            }

            this.dBaseExtendida = dBaseExtendida;
            this.maestro = maestro;
            // The constructor's flag only changes the portal texture; the Maestro property is what
            // also picks the antenna texture.
            if (maestro)
            {
                SetBaseTextureName("portalMaestro", 11);
            }

            
            splineActivacion = new cSpline(dBase);
            splineActivacion.AddPoint2D(0.0001f * Vector2.One, false); 
            splineActivacion.AddPoint2D(310f * Vector2.One, false);
            splineActivacion.AddPoint2D(180f * Vector2.One, true);
            
            splineDesactivacion = new cSpline(dBase);
            splineDesactivacion.AddPoint2D(180f * Vector2.One, false);
            splineDesactivacion.AddPoint2D(310f * Vector2.One, false);
            splineDesactivacion.AddPoint2D(0.0001f * Vector2.One, true);

            // Holds two equal points until a capture rebuilds it from the character's position.
            splineParaLlevarPersonajeACentro = new cSpline(dBase);
            splineParaLlevarPersonajeACentro.AddPoint2D(WorldPosition2D, false);
            splineParaLlevarPersonajeACentro.AddPoint2D(WorldPosition2D, true);

            fondoAntenaPortal = new cPlano3D(dBase, "antenaPortal", cFondo.POSICIONATOMARPORCULO2D, new Vector2(180f, 232f));

            temporizadorEntreUsos = new cTimer(dBase);
            // Leaves the portal deactivated and shrunk until Activar is called.
            ResetElemento();
        }

        public override void Disable()
        {
            // The antenna is disabled along with the portal.
            base.Disable();
            fondoAntenaPortal.Disable();
        }

        public void EsPortalDeSalida()
        {
            deSalida = true;
            // Exit portals hide their antenna and use their own texture; setting Maestro
            // afterwards would replace the portal texture again.
            fondoAntenaPortal.TextureNameWithManualSufix(cBase.NOMBRE_TEXTURA_INVISIBLE);
            SetBaseTextureName("portalDeSalidaParaRey", 11);
        }


        //------------------------------------------
        public bool Maestro
        {
            set
            {
                maestro = value;
                if(maestro)
                {
                    SetBaseTextureName("portalMaestro", 11);
                    // DeInicioDePartida must be set before this for the start-of-game antenna to
                    // be chosen; setting it later does not change the textures.
                    if(deInicioDePartida)
                    {
                        fondoAntenaPortal.TextureNameWithManualSufix(NOMBRE_TEXTURA_PORTAL_DE_INICIO);                      
                    }
                    else
                    {
                        fondoAntenaPortal.TextureNameWithManualSufix(NOMBRE_TEXTURA_PORTAL_MAESTRO);                      
                    }
                }
                else
                {
                    SetBaseTextureName(NOMBRE_TEXTURA_PORTAL, 11);
                    fondoAntenaPortal.TextureNameWithManualSufix(NOMBRE_TEXTURA_ANTENA_PORTAL);
                }
            }
        }

        //------------------------------------------
        public bool DeInicioDePartida
        {
            set
            {
                deInicioDePartida = value;
            }
        }

        //------------------------------------------
        public void ResetElemento()
        {
            personaje = null;
            linkedPortal = null;
            deInicioDePartida = false;
            deSalida = false;

            // Clears the links and flags, then deactivates; ForceEnd after the restart in
            // Desactivar jumps the shrink to its final point instead of animating it.
            LuzMaxima = 0;
            Scale2D = 0.001f * Vector2.One;
            splineActivacion.Restart();
            Desactivar();
            splineDesactivacion.ForceEnd();
        }

        //------------------------------------------
        public bool Activado
        {
            // Also false during the three transition states, not only when deactivated.
            get { return estado == cEstado.activado; }
        }
        //------------------------------------------
        public void Activar(string zona)
        {
            // A portal deactivated earlier grows again from the start of its activation spline.
            if (estado == cEstado.desactivado) splineActivacion.Restart();
            activarSonido = true;
            estado = cEstado.activado;
        }
        //------------------------------------------
        public void Desactivar()
        {
            splineDesactivacion.Restart();
            estado = cEstado.desactivado;
        }
        //------------------------------------------
        public void AddLinkedPortal(cPortal p)
        {
            // Masters take no link, because they release the character in place.
            if (maestro) cFunctions.LanzarExcepcion("ERROR -> Un portal maestro no se puede enlazar con otro portal");
            linkedPortal = p;
        }

        public override Vector2 Position2D
        {
            get { return base.Position2D; }
            set 
            {
                // Offsets in Y: assigning (0,0) puts the antenna at (0,-10) and the portal at
                // (0,-35). The getter returns the shifted base value, so the value read back is 35
                // lower in Y than the one assigned.
                fondoAntenaPortal.Position2D = value - 10f * Vector2.UnitY;
                base.Position2D = value - 35f * Vector2.UnitY;
            }
        }
        //------------------------------------------
        // Estado especial que se llama desde el RUN de LOGIN
        public void ForzarPersonajeEnPortalDeEntradaAFase(cPersonajeConCola personaje)
        {
            // Skips capture and fade-out: the character starts hooked, invisible and on this
            // portal, and desdeTransicion fades it in, moving it to the linked portal if there is
            // one.
            this.personaje = personaje;
            this.personaje.Enganchar(true, "portal");
            this.personaje.DesactivarCongelamientoExterno();
            this.personaje.Position2D = Position2D;
            this.personaje.Fading = 0;
            estado = cEstado.desdeTransicion;
        }

        //------------------------------------------
        public override void UpdateElemento()
        {
            // The animation advances every frame, whatever the state.
            base.Update(24);

            switch (estado)
            {
                case cEstado.desactivado:
                    // While deactivated, light and opacity drop slowly and the scale follows the
                    // shrink spline down to 0.0001.
                    DecrementarLuzMaxima(0.5f);
                    DecrementarFading(0.25f);

                    splineDesactivacion.UpdateUntilEnd(2);
                    Scale2D = splineDesactivacion.GetActualPoint2D();
                    break;
                case cEstado.activado:
                    IncrementarFading(2);
                    // Light starts rising only once the portal is fully opaque.
                    if (Fading >= 1) IncrementarLuzMaxima(2);
                    splineActivacion.UpdateUntilEnd(2);
                    Scale2D = splineActivacion.GetActualPoint2D();

                    if(activarSonido && Fading > 0)
                    {
                        activarSonido = false;
                        // Once per activation, raises the shared RelacionDistanciaPortalMaxProximo
                        // to this portal's distance relation with the selected character, with 900
                        // passed as the range; this code only ever increases that value.
                        float distanciaRelative = cFunctions.DistanceRelationEntreDosPlanos3D(dBaseExtendida.PersonajeSeleccionadoActualmente, this, 900f);
                        if(distanciaRelative > dBaseExtendida.RelacionDistanciaPortalMaxProximo)dBaseExtendida.RelacionDistanciaPortalMaxProximo = distanciaRelative;
                    }

                    // Non-master portals without a link never capture.
                    if (maestro || linkedPortal != null)
                    {
                        personaje = null;
                        // A capture needs the grow animation to be finished, the cooldown at zero
                        // and a portal that is not a start-of-game one; the radius is half the
                        // scale, which is 90 at the resting size of 180.
                        if (splineActivacion.EndState && temporizadorEntreUsos.GetZero() && !deInicioDePartida)
                        {
                           personaje = dBaseExtendida.GetPersonajeEnPosicionYRadio(Position2D, 0.5f * Scale2D.X);
                           // On masters, an exit portal accepts only the Rey character and any
                           // other master rejects it; linked portals accept any character.
                           if (deSalida && maestro && personaje != null && !personaje.Rey) personaje = null;
                           if (!deSalida && maestro && personaje != null && personaje.Rey) personaje = null;
                           if (personaje != null && !personaje.MuriendoOMuertoOLiberado)
                           {
                                if (personaje.BurbujaAsociada != null) personaje.BurbujaAsociada.Explotar(false);
                                personaje.Enganchar(true, "portal");
                                // Zeroing the stored camera position makes the first check in
                                // personajeEnTransicion compare against the camera's full distance
                                // from the origin.
                                cameraPositionAnterior = Vector3.Zero;
                                dBaseExtendida.temporizadorTransicionSuaveDeCamaraActivada.ActualTime = 0.5f;
                                splineParaLlevarPersonajeACentro.Clear();
                                splineParaLlevarPersonajeACentro.Restart();
                                // Builds a new path from where the character stands to the portal
                                // centre.
                                splineParaLlevarPersonajeACentro.AddPoint2D(personaje.WorldPosition2D, false);
                                splineParaLlevarPersonajeACentro.AddPoint2D(WorldPosition2D, true);
                                estado = cEstado.haciaTransicion;
                           }
                        }

                        temporizadorEntreUsos.Update();                 
                    }
                    break;

                case cEstado.haciaTransicion:
                    // The character is carried along the path; only after it arrives does it stop
                    // and fade out at 2 per update before the state moves on.
                    splineParaLlevarPersonajeACentro.UpdateUntilEnd(4);
                    personaje.Position2D = splineParaLlevarPersonajeACentro.GetActualPoint2D();

                    if (splineParaLlevarPersonajeACentro.EndState)
                    {
                        dBaseExtendida.temporizadorTransicionSuaveDeCamaraActivada.ActualTime = 0.5f;
                        personaje.Velocity = Vector2.Zero;
                        personaje.DecrementarFading(2);
                        if (personaje.Fading <= 0) estado = cEstado.personajeEnTransicion;
                    }
                    break;

                case cEstado.personajeEnTransicion:
                    if (linkedPortal != null)
                    {
                        // Keeps the destination's timer above zero so that it does not capture the
                        // character being placed there.
                        linkedPortal.temporizadorEntreUsos.ActualTime = 1;
                        personaje.Position2D = linkedPortal.Position2D;
                    }

                    personaje.Velocity = Vector2.Zero;

                    // Si cambia la cámara le hago esperar 0.5 segundos en quieto como si cambiara
                    if (Math.Abs(cameraPositionAnterior.Length() - dBase.ActualDrawingCamera.Position.Length()) > 1)
                    {
                        dBaseExtendida.temporizadorTransicionSuaveDeCamaraActivada.ActualTime = 0.5f;
                    }
                    else
                    {
                        // Masters and exit portals have no destination, so the character is freed
                        // here and the portal switches itself off.
                        if (maestro || deSalida) // no tiene enlace
                        {
                            personaje.Liberar();
                            Desactivar();
                            personaje = null;
                        }
                        else // tiene enlace
                        {
                            // Linked portals keep the character hooked and fade it in at the
                            // destination.
                            estado = cEstado.desdeTransicion;
                        }
                    }

                    // Stored after the comparison, so the next frame measures one frame of camera
                    // movement; while that change exceeds 1, the smooth-camera timer stays at 0.5
                    // and the state does not advance.
                    cameraPositionAnterior = dBase.ActualDrawingCamera.Position;
                    break;

                case cEstado.desdeTransicion:
                    // This portal brightens again while the character fades in at 2 per update.
                    IncrementarFading(2);
                    IncrementarLuzMaxima(2);

                    if (linkedPortal != null)
                    {
                        // El portal seleccionado se queda en el de enlace
                        linkedPortal.temporizadorEntreUsos.ActualTime = 2;

                        // Y al personaje le colocamos en el de enlace para que salga de ahí
                        personaje.Position2D = linkedPortal.Position2D;
                    }

                    personaje.Velocity = Vector2.Zero;
                    personaje.IncrementarFading(2);

                    // Once the character is fully visible it is unhooked, and this portal, not the
                    // destination, returns to activado.
                    if (personaje.Fading >= 1)
                    {
                        if(deInicioDePartida)
                        {
                            // Start-of-game arrivals also get drawing switched on.
                            personaje.DrawingEnabled = true;
                        }
                        personaje.Desenganchar();
                        personaje = null;
                        estado = cEstado.activado;
                    }
                    break;
            }

        }


        public override void MeterEnListaobjetos3D()
        {
            base.MeterEnListaobjetos3D();
            // The antenna is registered together with the portal.
            if (fondoAntenaPortal != null) fondoAntenaPortal.MeterEnListaobjetos3D();
        }

        //----------------------
        public override void Draw()
        {
            // The antenna is drawn first, so the portal is drawn over it.
            fondoAntenaPortal.Draw();
            base.Draw();
        }
    }
}
