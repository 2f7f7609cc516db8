/*
 * Runs a whole level-based game session on top of the cSubGamePlantilla base class, using two
 * nested state machines. estadoJuegoActual moves between loading, the continue-or-new-game prompt,
 * the story video, the world and level menus, the side screens and play. estadoPartidaActual takes
 * a level through its intro stages (neutro, camera tour, portal open, character entry, portal
 * close), then free play, then restart or summary. UpdateGame calls the per-frame steps in a fixed
 * order while the system guide is hidden, and the DrawGame_* overrides draw the level only while
 * playing. Progress is stored as a flat Int32 stream, five values per level plus a running capture
 * total. World and level indices, physics and input flags are shared with the levels through
 * dBaseExtendida.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace SistemaFenlerexNamespace
{
    public class PlugemonGame : cSubGamePlantilla
    {
        //CONSTANTES
        public const int NIVEL_MAXIMO_EN_TRIAL_MODE = 3;
        
        //ZOOM
        private const int ZOOM_MINIMO = 500;
        /// <summary>
        /// Lower zoom clamp in UpdateCamera. It is also the zoom ForzarRestauracionDeZoom snaps to
        /// at every level start and restart.
        /// </summary>
        public const int ZOOM_MINIMO_REAL = 1300;
        private const int ZOOM_MAXIMO = 2000;
        public const int ZOOM_MAXIMO_REAL = 1800;
        private const int ZOOM_INTERMEDIO_REAL = 1300;
        /// <summary>
        /// Multipliers for ZOOM_DIFERENCIAL. The camera margin from the level's vertical limits
        /// runs between 210 and 210 * 4 = 840 units, and from the horizontal limits between 210 and
        /// 210 * 5 = 1050 units, with porcentajeZoom choosing the point between.
        /// </summary>
        private const float ZOOM_VERTICAL_PROPORTION = 4;
        private const float ZOOM_HORIZONTAL_PROPORTION = 5;
        private const float ZOOM_DIFERENCIAL = 210;

        //INGREDIENTES COMUNES
        private cBaseExtendida dBaseExtendida;

        //VARIABLES DEL VIDEO DE HISTORIA
        private bool iniciarVideoHistoria = false;
        /// <summary>
        /// Black backdrop, twice the screen size, drawn under the story video. Its fade also gates
        /// the start of play in GestionarEstadoPartidaNeutro and the world menu in UpdateEstados.
        /// </summary>
        private cFondo fondoBaseParaVideoHistoria;
        private cVideo videoHistoria;
        /// <summary>
        /// Minimum time, set to 9 s each time the video starts, before the OK button may cut the
        /// story video short.
        /// </summary>
        private cTimer tiempoMinimoEnVideoHistoria;

        //VARIABLES DEL PRESS START
        private int indiceContinuarPartidaOEmpezarNueva = 0;
        private cFondo fondoContinuarPartidaOEmpezarNueva;
        private cFondo fondoContinuarPartida;
        private cFondo fondoResetearPartida;
        /// <summary>
        /// Path through (0,0), (0,24), (0,-24), (0,0). Its current point is added to the
        /// highlighted option's base position so the option bobs vertically, and it restarts
        /// whenever the highlight moves.
        /// </summary>
        private cSpline splineOscilacionFondosResetearYContinuarPartida;
        /// <summary>
        /// State entered once the story video has faded out. It starts as menuMundo;
        /// ResetearOEmpezarNuevaPartida switches it to jugando so a new game goes straight into
        /// play.
        /// </summary>
        private cEstadoJuego estadoObjetivoDespuesDeVideoHistoria = cEstadoJuego.menuMundo;
        
        //ESTADOS QUE MARCAN LOGICAS CON COMPORTAMIENTOS TOTALMENTE DIFERENTES
        private cEstadoJuego estadoJuegoActual = cEstadoJuego.loading;
        /// <summary>
        /// Inner state of the level, acted on only while estadoJuegoActual is jugando.
        /// GestionarEstadoJugando dispatches on it.
        /// </summary>
        private cEstadoPartida estadoPartidaActual = cEstadoPartida.neutro;
        
        //VARIABLES AYUDA PARA GESTIONAR ESTADOS
        private bool resetearMapaEnEstadoReiniciando = true;
        /// <summary>
        /// True for a restart after ReyMuriendoOMuertoOLiberadoDuranteTiempoPredefinidoCumplido or
        /// the pause menu's restart: fondoIniciando fades over the screen before the reset and the
        /// attempt count rises. False when the summary continues or replays: the reset happens at
        /// once and the count returns to 0.
        /// </summary>
        private bool ponerFondoIniciando;

        //MUNDOS
        private bool mirandoMenuOpcionesEspeciales = false;
        /// <summary>
        /// Side-menu selection, wrapped within 0 to 3: 0 credits, 1 options, 2 achievements, 3
        /// scores.
        /// </summary>
        private int indiceOpcionEspecialSeleccionada = 0;
        /// <summary>
        /// Twelve worlds built by LoadMapas in index order. Entries 8 to 11 also act as the
        /// side-menu items, whose positions and fades GestionarMenuOpcionesEspeciales sets.
        /// </summary>
        private List<cMundoPlugemonGenerico> listaMundos = new List<cMundoPlugemonGenerico>();

        //PARA JUGANDO
        private float tiempoActual;
        /// <summary>
        /// Restart count for the current run. It is 0 on a fresh entry and grows by one on each
        /// restart with the cover fade; each restart costs 10 points in GetHighscoreActual.
        /// </summary>
        private int numIntentosActual;
        /// <summary>
        /// True only in the frame UpdatePersonajes switched characters. UpdateCamera runs before
        /// UpdatePersonajes in UpdateGame, so the camera reacts to a switch in the following frame.
        /// </summary>
        private bool cambioDePersonaje;
        private cTimer temporizadorEntreCambioDePersonajes;
        /// <summary>
        /// Intro-stage delays that ResetMapa copies into their timers. Each stage waits for its
        /// timer to reach zero; the hide-portal delay is left at 0, so that stage can end in its
        /// first frame.
        /// </summary>
        private float tiempoEnPartidaRecorridoDeCamaraSobrePlugemons = 0.25f;
        private cTimer temporizadorEnPartidaRecorridoDeCamaraSobrePlugemons;
        private float tiempoEnPartidaMostrarPortalDimensional = 0.25f;
        private cTimer temporizadorEnPartidaMostrarPortalDimensional;
        private float tiempoEnPartidaSacarReyDePortalDimensional = 0.25f;
        private cTimer temporizadorEnPartidaSacarReyDePortalDimensional;
        private cTimer temporizadorEnPartidaOcultarPortalDimensional;
        private float tiempoEnPartidaOcultarPortalDimensional;
        private cSpline splineRecorridoCamaraSobrePlugemons;
        /// <summary>
        /// Help-text area, reset by ResetMapa, updated at the end of each playing frame and drawn
        /// on every frame.
        /// </summary>
        private cAreaTextoAyuda areaTextoAyuda;

        //CAMARA
        private cCamera camera;
        /// <summary>
        /// Camera height above the play plane, added to the target's Z by RecalcularSplineCamara.
        /// UpdateCamera keeps it between ZOOM_MINIMO_REAL and ZOOM_MAXIMO_REAL.
        /// </summary>
        private float contZoomCamera = ZOOM_MAXIMO_REAL;
        /// <summary>
        /// Zoom at the start of the current UpdateCamera call. It is restored when the current zoom
        /// would need clamps on both sides of an axis.
        /// </summary>
        private float contZoomCameraAnterior = ZOOM_MAXIMO_REAL;
        private cSpline splinePosicionCamera;
        /// <summary>
        /// Speed passed to the camera path. UpdateCamera sets it every frame to 9, or to 4 while
        /// the smooth-transition timer runs, so this starting value is overwritten before use.
        /// </summary>
        private float velocidadCamara = 18f;
        /// <summary>
        /// Point the camera would take this frame, clamped to the level edges before it is applied.
        /// </summary>
        private Vector3 cameraActualPoint = Vector3.Zero;
        private Vector3 actualPoint = Vector3.Zero;
        private Vector3 target = Vector3.Zero;
        private float porcentajeZoom;
        private float zoomDiferencial1;
        private float zoomDiferencial2;
        /// <summary>
        /// Record of which edges clamped cameraActualPoint this frame. They are cleared at the top
        /// of UpdateCamera and then checked together for contradictions.
        /// </summary>
        private bool limiteVerticalInferiorSolicitado = false;
        private bool limiteVerticalSuperiorSolicitado = false;
        private bool limiteHorizontalIzquierdaSolicitado = false;
        private bool limiteHorizontalDerechaSolicitado = false;
        /// <summary>
        /// Camera-point bounds recomputed every frame from the level limits and porcentajeZoom.
        /// When right falls below left, or top below bottom, no point fits and the zoom is rolled
        /// back.
        /// </summary>
        private float limiteSuperior;
        private float limiteInferior;
        private float limiteIzquierda;
        private float limiteDerecha;
        private bool restaurarZoomAnterior = false;

        //MAPA REINICIANDO
        private cTimer temporizadorReiniciando;

        //RESUMEN
        private cTimer temporizadorMinimoEnResumen;
        /// <summary>
        /// Summary text, rebuilt every frame in GestionarEstadoPartidaResumen. A language the
        /// switch does not list leaves the previous text in place.
        /// </summary>
        private string textoResumen = "";
        /// <summary>
        /// When true the summary moves on by itself, and its text, buttons and Twitter manager are
        /// laid out about 999000 units to the right. The summary buttons are only tested when this
        /// is false, because the automatic branch is checked first.
        /// </summary>
        private bool resumenAutomatico = true;

        //PAUSA
        private cTexto2D textoPausa;
        private cFondo fondoPausa;

        //VARIABLES PARA JUGANDO
        private int indiceFondoPrincipalActivado;
        /// <summary>
        /// Vertical slide of the summary clouds: 1024 keeps them open, 0 closes them over the view.
        /// It shrinks by the elapsed milliseconds during the summary and grows back the same way
        /// elsewhere, so each direction takes about 1.024 s. The level is drawn only while it is
        /// above 0.
        /// </summary>
        private float offsetResumen;
        private cFondo fondoResumenNube1;
        private cFondo fondoResumenNube2;
        private cTexto2D contenedorTextoResumen;
        private cBoton botonSiguienteResumen;
        private cBoton botonBackResumen;
        private cBoton botonReiniciarResumen;
        /// <summary>
        /// World and level of the run, copied every frame in the neutro state. The summary text and
        /// the replay button use these because DesbloquearSiguienteFaseYGuardar has already moved
        /// the current indices on.
        /// </summary>
        private int indiceMundoAnterior = 0;
        private int indiceNivelAnterior = 0;
        private cFondo fondoIniciando;
        private cBoton botonContinuarPausa;
        private cBoton botonBackPausa;
        private cBoton botonRestartPausa;
        private cBoton botonForzarVictoriaPausa;
        private cBoton botonPausa;
        private cBoton botonBackSeleccionNiveles;
        /// <summary>
        /// Horizontal slide of the side menu, from -1024 when closed to 512 when open. It is
        /// applied to fondoMenuEspecial and to the button positions of worlds 8 to 11.
        /// </summary>
        private Vector2 offsetMenuOpcionesEspeciales = Vector2.Zero;
        private int indiceMapaParaParticulas;

        //PARA EL PARAR
        private bool juegoPausado = false;

        //MANEJADORES
        private cManejadorIluminacion2D manejadorIluminacion;
        /// <summary>
        /// Wind manager, created in LoadEscena alongside the 2D lighting manager.
        /// </summary>
        private cManejadorViento manejadorViento;

        //PARA EL MENU DE MUNDOS
        private cFondo fondoMenuEspecial;
        private cTimer temporizadorAntesDeEjecutarMusicaMenuEnIntro;
        private cFondoAnimado fondoMenuCielo;
        private cFondo fondoMenuIslas;
        private cFondoAnimado fondoMenuAgua;
        private List<cFondo> listaFondosMenuNubes = new List<cFondo>();
        /// <summary>
        /// Current target of the island selector. When the world's button position differs from it,
        /// GestionarVisualizacionMenuMundo starts a new flight.
        /// </summary>
        private Vector2 posicionObjetivoFondoSeleccionIsla;
        private cSpline splineVueloFondoSeleccionIsla;
        private cFondoAnimado fondoSeleccionIslaParado;
        /// <summary>
        /// Two sprites for the same selector, one standing and one flying. MaxFading shows one or
        /// the other depending on whether the flight path has ended.
        /// </summary>
        private cFondoAnimado fondoSeleccionIslaCambiando;
        private cFondo fondoMenuNave;

        //PARA EL MENU DE NIVELES
        private cTimer temporizadorEntreCambioDeMapa;
        private cTimer temporizadorEntreCambioDeNivel;
        private cFondo fondoNivelAmpliado;
        private Vector2 posicionObjetivoFondoSeleccionNivel;
        private cSpline splineVueloFondoSeleccionNivel;
        private cFondoAnimado fondoSeleccionNivelParado;
        private cFondoAnimado fondoSeleccionNivelCambiando;
        private float tiempoEntreCambioDeNivel = 0.2f;
        /// <summary>
        /// Animated water tiles behind the level menu: a 4 by 3 grid and a 4 by 4 grid, 28 tiles
        /// built in LoadMenu.
        /// </summary>
        private List<cFondoAnimado> listaFondosAguaAnimadaTileada = new List<cFondoAnimado>();
        /// <summary>
        /// Nine level buttons. Whenever GestionarManejoMenuNiveles runs, it moves them to the
        /// current world's button positions.
        /// </summary>
        private List<cBotonNivel> ListaBotonesNiveles = new List<cBotonNivel>();
        private cFondo fondoLimitacionTrial;
        /// <summary>
        /// Guard that lets DesbloquearSiguienteFaseYGuardar act at most once per 1.4 s, so repeated
        /// confirmations in that window neither advance nor save twice.
        /// </summary>
        private cTimer temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar;
        /// <summary>
        /// Makes DesbloquearAlInicio do its work once. ResetearEnLaVueltaAPressStart sets it again.
        /// </summary>
        private bool hayQueDesbloquearAlInicio = true;

        //GUARDADOS
        private cTimer temporizadorGuardado;

        //PARA LAS VIBRACIONES DEL MANDO CON CIERTAS CONDICIONES
        private cTimer temporizadorEntreVibraciones;

        //PARA PONER PLAY EN EL AUDIO
        private cSound musicaMenu;
        /// <summary>
        /// Five level tracks named musicaEscena_1 to musicaEscena_5.
        /// dBaseExtendida.IndiceMusicaNivelActual picks the one GestionarMusica lets play.
        /// </summary>
        private List<cSound> listaMusicasPrincipales = new List<cSound>();
        private cSound sonidoCambioDeMundo;
        private cSound sonidoCambioDeNivel;
        private cSound sonidoPantallaAcabada;
        private cSound sonidoSeleccion;
        /// <summary>
        /// Delay before the level track is played again. GestionarMusica rearms it while the track
        /// plays, and ReseteoEspecial zeroes it so the track starts on the next playing frame.
        /// </summary>
        private cTimer temporizadorAntesDeVolverAReproducirMusicaEnJuego;

        //PARA EL RECORRIDO DE CAMARA SIN RECORRIDO DE PLUGEMONS
        private Vector3 ultimaPosicionLogicaDeCamara = Vector3.Zero;
        /// <summary>
        /// Zoom that UpdateCamera glides toward after the tour while
        /// forzarZoomDespuesDeRecorridoDeCamaraSobrePlugemons is set.
        /// </summary>
        private float zoomObjetivo = ZOOM_MAXIMO_REAL;
        private bool forzarZoomDespuesDeRecorridoDeCamaraSobrePlugemons = false;



        /// <summary>
        /// Sets the base class's intro and motion-blur values and builds the extended shared state
        /// with its common assets and 2D physics. It also creates the menu music and its intro
        /// timer before LoadGame runs.
        /// </summary>
        public PlugemonGame(Game game, GraphicsDeviceManager GraphicsDeviceManager)
        {
            numFramesIntro = 1;
            framesPerSecondIntro = 12.5f;

            MotionBlurActivado = true;
            MotionBlurBlendAmount = 150;


            // Depth testing and depth writes are switched off on the graphics device.
            game.GraphicsDevice.DepthStencilState = new DepthStencilState() { DepthBufferEnable = false, DepthBufferWriteEnable = false };

            //Inicializacion dBaseExtendida
            dBaseExtendida = new cBaseExtendida(game, this, GraphicsDeviceManager);
            dBaseExtendida.GameServicesOn = true;
            
            dBaseExtendida.LoadCommon();
            dBaseExtendida.Common.PararVideoIntroduccion();
            dBaseExtendida.FogEnabled = false;
            // Loads the 2D physics with the vector (0, -1960).
            dBaseExtendida.LoadFisica2D(-1960f*Vector2.UnitY);
            // From here on dBase, the base-class handle used throughout, refers to the same object
            // as dBaseExtendida.
            dBase = dBaseExtendida;

            LoadMotionBlur();
            
            // Uses the same asset name as the fifth level track, but as its own cSound, so
            // ActualizarMusicaMenu and GestionarMusica start and stop it separately from the level
            // tracks.
            musicaMenu = new cSound(dBase, "musicaEscena_5", true);
            musicaMenu.TipoSonido = cSound.cTipoSonido.sfx;
            // Set to 12.5 s here and ticked only by EjecutarEnParaleloALaIntro while the intro
            // runs.
            temporizadorAntesDeEjecutarMusicaMenuEnIntro = new cTimer(dBase); temporizadorAntesDeEjecutarMusicaMenuEnIntro.ActualTime = 12.5f;
        }

        /// <summary>
        /// Reads the single Int32 that WriteLastProfileExtra writes. Only 1 marks the profile as
        /// having played, and that flag decides whether the continue-or-new-game prompt is offered.
        /// </summary>
        public override void ReadLastProfileExtra(System.IO.BinaryReader reader)
        {
            dBaseExtendida.EstePerfilYahaJugadoUnaPartida = (reader.ReadInt32() == 1);
        }

        public override void WriteLastProfileExtra(System.IO.BinaryWriter writer)
        {
            // The flag is stored as Int32 1 or 0, so the reader above consumes exactly four bytes.
            if (dBaseExtendida.EstePerfilYahaJugadoUnaPartida)
            {
                writer.Write(1);
            }
            else
            {
                writer.Write(0);
            }
        }

        /// <summary>
        /// Brings back the continue-or-new-game prompt with "continue" highlighted, both options at
        /// their base positions and the bobbing restarted. It also sets hayQueDesbloquearAlInicio
        /// so the first world is unlocked again when a menu is reached.
        /// </summary>
        public override void ResetearEnLaVueltaAPressStart()
        {
            mirandoMenuOpcionesEspeciales = false;

            dBase.Input.Reset(0.250f, 0.300f);

            // Fades the prompt fully in or out depending on whether the profile has played, and
            // rewinds the story video.
            ActivarVideoHistoriaSiEsNecesario();

            indiceContinuarPartidaOEmpezarNueva = 0;
            fondoContinuarPartida.TextureNameWithManualSufix = "fondoContinuarPartidaActivo";
            fondoResetearPartida.TextureNameWithManualSufix = "fondoResetearPartidaInactivo";
            fondoContinuarPartida.Position2D = new Vector2(512, -284);
            fondoResetearPartida.Position2D = new Vector2(512, -484);
            splineOscilacionFondosResetearYContinuarPartida.Restart();

            hayQueDesbloquearAlInicio = true;

            estadoJuegoActual = cEstadoJuego.preguntarSiSeQuiereContinuarOEmpezarNuevaPartida;
            estadoPartidaActual = cEstadoPartida.neutro;

           
           
        }

        /// <summary>
        /// Returns from play to the current world's level menu. It resets the buttons, sets the
        /// zoomed background to that world's texture (world index 0 uses fondoNivelAmpliado_1) and
        /// runs one level-menu pass in this call. Finally it releases every level's memory.
        /// </summary>
        public override void VolverAMenuNiveles()
        {
            for (int i = 0; i < ListaBotonesNiveles.Count; i++)
            {
                ListaBotonesNiveles[i].Reset();
            }

            fondoNivelAmpliado.TextureNameWithManualSufix = "fondoNivelAmpliado_" + (dBase.indiceMundoActual + 1);
            dBase.Input.Reset(0.250f, 0.300f);
            estadoJuegoActual = cEstadoJuego.menuNiveles;

            estadoPartidaActual = cEstadoPartida.neutro;

            GestionarManejoMenuNiveles();

            LimpiarMemoria();
        }

        /// <summary>
        /// Returns to the world menu with world 0 current and releases every level's memory.
        /// </summary>
        public override void VolverAMenuMundo()
        {
            dBase.indiceMundoActual = 0;
            dBase.Input.Reset(0.250f, 0.300f);
            estadoJuegoActual = cEstadoJuego.menuMundo;
            estadoPartidaActual = cEstadoPartida.neutro;

            LimpiarMemoria();
        }

        /// <summary>
        /// Calls LimpiarMemoria on every level of every world in dBaseExtendida.ListaMundosTotal.
        /// </summary>
        private void LimpiarMemoria()
        {
            for (int i = 0; i < dBaseExtendida.ListaMundosTotal.Count; i++)
            {
                for (int j = 0; j < dBaseExtendida.ListaMundosTotal[i].ListaNiveles.Count; j++)
                {
                    dBaseExtendida.ListaMundosTotal[i].ListaNiveles[j].LimpiarMemoria();
                }
            }
        }

        public override void JustoAntesDeCarga()
        {

        }

        /// <summary>
        /// Runs alongside the intro so the menu-music timer keeps counting down there.
        /// </summary>
        public override void EjecutarEnParaleloALaIntro()
        {
            temporizadorAntesDeEjecutarMusicaMenuEnIntro.Update();
        }

        /// <summary>
        /// LoadMapas has to precede LoadMenu, because LoadMenu reads GetMundoActual and the current
        /// world's level-button positions, and both index listaMundos.
        /// </summary>
        public override void LoadGame()
        {
            LoadVideoHistoria();
            LoadSonidos();
            LoadMapas();
            LoadMenu();
            LoadEscena();
            DefineLogrosInManager();
            SetTextoCreditosManager();
        }

        /// <summary>
        /// Builds the continue-or-new-game prompt with its two options and bobbing path, plus the
        /// black backdrop and the story video, each with fixedResolution turned off.
        /// </summary>
        private void LoadVideoHistoria()
        {
            fondoContinuarPartidaOEmpezarNueva = new cFondo(dBase, "fondoContinuarPartidaOEmpezarNueva", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.soloIdiomaAuto);
            fondoContinuarPartidaOEmpezarNueva.fixedResolution = false;
            fondoContinuarPartida = new cFondo(dBase, "fondoContinuarPartidaActivo", new Vector2(512, -284), new Vector2(512, 64), cPrefijo.cTipoPrefijo.soloIdiomaAuto);
            fondoContinuarPartida.fixedResolution = false;
            fondoResetearPartida = new cFondo(dBase, "fondoResetearPartidaInactivo", new Vector2(512, -484), new Vector2(512, 64), cPrefijo.cTipoPrefijo.soloIdiomaAuto);
            fondoResetearPartida.fixedResolution = false;
            splineOscilacionFondosResetearYContinuarPartida = new cSpline(dBase);
            splineOscilacionFondosResetearYContinuarPartida.AddPoint2D(new Vector2(0, 0), false);
            splineOscilacionFondosResetearYContinuarPartida.AddPoint2D(new Vector2(0, 24), false);
            // Both ends of the bobbing path are (0,0), so a restart puts the highlighted option
            // back on its base position.
            splineOscilacionFondosResetearYContinuarPartida.AddPoint2D(new Vector2(0, -24), true);
            splineOscilacionFondosResetearYContinuarPartida.AddPoint2D(new Vector2(0, 0), true);

            // The backdrop is twice the 1024 by 768 screen size and centred on it.
            fondoBaseParaVideoHistoria = new cFondo(dBase, "texturaNegro", new Vector2(512f, -384), 2*new Vector2(1024f, 768f), cPrefijo.cTipoPrefijo.soloIdiomaAuto);
            fondoBaseParaVideoHistoria.fixedResolution = false;

            int pps = 1;
            videoHistoria = new cVideo(dBase, "videoIntro", pps, 1f, 60f);
            videoHistoria.fixedResolution = false;

            // 9 s; GestionarVideoHistoria sets it again each time the video starts.
            tiempoMinimoEnVideoHistoria = new cTimer(dBase); tiempoMinimoEnVideoHistoria.ActualTime = 6f + 3f;
        }

        /// <summary>
        /// Runs one frame. The states go first so the fades, camera, characters, level and summary
        /// all see this frame's state. Camera and character switching come before the level update.
        /// </summary>
        public override void UpdateGame()
        {
            BloquearProfileManager(true);
            // The Twitter manager stays blocked except while play is in the summary stage.
            BloquearTwitterManager(estadoJuegoActual != cEstadoJuego.jugando || !(estadoPartidaActual == cEstadoPartida.resumen));

            // While the guide is visible, the whole game logic is frozen.
            if (!dBase.GuideVisible)
            { 
                UpdateEstados(); 
                UpdateFades();
                UpdateCamera();
                UpdatePersonajes();
                UpdateEscena();
                GestionarResumen();
            }
            // The save and vibration timers keep ticking while the guide is open.
            temporizadorGuardado.Update();
            temporizadorEntreVibraciones.Update();
        }

        public override void SetTextoAPostearEnTwitter()
        {

        }

        /// <summary>
        /// Generates the 2D lighting before the main clear.
        /// </summary>
        public override void DrawGame_BeforeMainClear()
        {
            manejadorIluminacion.Generate();
        }

        /// <summary>
        /// Each 3D pass draws the current level only while playing and while the summary clouds are
        /// not fully closed (offsetResumen above 0).
        /// </summary>
        public override void DrawGame_3DBeforeMotionBlur()
        {
            if (estadoJuegoActual == cEstadoJuego.jugando && offsetResumen > 0)
            {
                GetNivelActual().DrawBeforeMotionBlur();
            }
        }

        public override void DrawGame_3DWithMotionBlur()
        {
            if (estadoJuegoActual == cEstadoJuego.jugando && offsetResumen > 0)
            {
                GetNivelActual().DrawWithMotionBlur();
            }
        }

        public override void DrawGame_3DAfterMotionBlur()
        {
            if (estadoJuegoActual == cEstadoJuego.jugando && offsetResumen > 0)
            {
                GetNivelActual().DrawAfterMotionBlur();
            }
        }

        public override void DrawGame_3DAfterDistorter()
        {
            if (estadoJuegoActual == cEstadoJuego.jugando && offsetResumen > 0)
            {
                GetNivelActual().DrawGame_3DAfterDistorter();
            }
        }

        /// <summary>
        /// Draws the 2D layers back to front. Pause widgets and fondoIniciando go over the level,
        /// then help text, menus, purchase and trial notices, the summary, the gamepad prompt, the
        /// black backdrop and video. The continue-or-new-game prompt comes last, once
        /// fondoPressStart has faded out.
        /// </summary>
        public override void DrawGame_2D()
        {
            
            if (estadoJuegoActual == cEstadoJuego.jugando && offsetResumen > 0)
            {
                botonPausa.Draw();

                fondoPausa.Draw();
                textoPausa.Draw();
                botonContinuarPausa.Draw();
                botonBackPausa.Draw();
                botonRestartPausa.Draw();
                botonForzarVictoriaPausa.Draw();

                fondoIniciando.Draw();
            }
            areaTextoAyuda.Draw();
            DrawMenu();
            if (base.GameServicesOn) { dBase.Common.botonPurchase.Draw(); }
            if (base.GameServicesOn) { dBase.Common.fondoEresUnGuest.Draw(); }

            fondoLimitacionTrial.Draw();

            DrawResumen();

            // The gamepad prompt is resized on every frame before it is drawn.
            dBase.Common.fondoInsertarGamepad.Scale2D = new Vector2(360f, 45f);
            dBase.Common.fondoInsertarGamepad.Draw();

            fondoBaseParaVideoHistoria.Draw();
            videoHistoria.Draw();

            if (dBase.Common.fondoPressStart.Fading <= 0)
            {
                fondoContinuarPartidaOEmpezarNueva.Draw();
                fondoContinuarPartida.Draw();
                fondoResetearPartida.Draw();
            }
        }

        /// <summary>
        /// Clears every world's records, unlocks world 0 level 0 and zeroes the capture total, in
        /// memory only. DeleteSaveGameAllData does the same and then writes to disk.
        /// </summary>
        public override void ResetAllSaveGameData()
        {
            for (int i = 0; i < listaMundos.Count; i++)
            {
                listaMundos[i].DeleteAllRecords();
            }
            listaMundos[0].ListaNiveles[0].Desbloquear();
            dBaseExtendida.NumPlugemonCapturadosDesdeElPrincipio = 0;
        }

        /// <summary>
        /// Reads five Int32 values per level, world by world and level by level: Bloqueado, a 1/0
        /// finished flag, TimeRecord, PlugemonsRecord, ScoreRecord. One Int32 capture total
        /// follows. The order must mirror WriteSaveGameData, and the world and level counts must
        /// match LoadMapas, or every later value lands on the wrong field.
        /// </summary>
        public override void ReadSaveGameData(System.IO.BinaryReader reader)
        {
            for (int i = 0; i < listaMundos.Count; i++)
            {
                for (int j = 0; j < listaMundos[i].ListaNiveles.Count; j++)
                {
                    listaMundos[i].ListaNiveles[j].DeleteAllRecords(); // the record setters keep only improvements
                    listaMundos[i].ListaNiveles[j].Bloqueado = reader.ReadInt32();

                    if (reader.ReadInt32() == 1)
                    {
                        listaMundos[i].ListaNiveles[j].AvisarDeQueSeHaAcabadoAlgunaVez();
                    }

                    listaMundos[i].ListaNiveles[j].TimeRecord = reader.ReadInt32();
                    listaMundos[i].ListaNiveles[j].PlugemonsRecord = reader.ReadInt32();
                    listaMundos[i].ListaNiveles[j].ScoreRecord = reader.ReadInt32();
                }
            }
            dBaseExtendida.NumPlugemonCapturadosDesdeElPrincipio = reader.ReadInt32();

            // After the records are restored, each world rechecks whether it counts as finished.
            ComprobarNivelesParaVerSiHayQueDesbloquearAlgunoQueNoEstaYaDesbloqueado();
            ComprobarMundosParaVerSiHanDeInformarDeQueHanSidoTerminados();

        }

        private void ComprobarNivelesParaVerSiHayQueDesbloquearAlgunoQueNoEstaYaDesbloqueado()
        {
           
        }

        /// <summary>
        /// Asks each world in dBaseExtendida.ListaMundosTotal to recheck its finished state after a
        /// load.
        /// </summary>
        private void ComprobarMundosParaVerSiHanDeInformarDeQueHanSidoTerminados()
        {
            for (int i = 0; i < dBaseExtendida.ListaMundosTotal.Count; i++)
            {
                dBaseExtendida.ListaMundosTotal[i].ComprobarSiMundoHaSidoTerminadoEnLaCargaDeSaveGames();
            }
        }

        /// <summary>
        /// Writes the layout ReadSaveGameData expects: five Int32 values per level in world then
        /// level order, and the capture total at the end.
        /// </summary>
        public override void WriteSaveGameData(System.IO.BinaryWriter writer)
        {
            for (int i = 0; i < listaMundos.Count; i++)
            {
                for (int j = 0; j < listaMundos[i].ListaNiveles.Count; j++)
                {
                    writer.Write(listaMundos[i].ListaNiveles[j].Bloqueado);

                    if (listaMundos[i].ListaNiveles[j].SeHaAcabadoAlgunaVez)
                    {
                        writer.Write(1);
                    }
                    else
                    {
                        writer.Write(0);
                    }

                    writer.Write(listaMundos[i].ListaNiveles[j].TimeRecord);
                    writer.Write(listaMundos[i].ListaNiveles[j].PlugemonsRecord);
                    writer.Write(listaMundos[i].ListaNiveles[j].ScoreRecord);

                }
            }
            writer.Write(dBaseExtendida.NumPlugemonCapturadosDesdeElPrincipio);
        }


        /// <summary>
        /// Same reset as ResetAllSaveGameData, followed by an immediate save to disk.
        /// </summary>
        public override void DeleteSaveGameAllData()
        {
            for (int i = 0; i < listaMundos.Count; i++)
            {
                listaMundos[i].DeleteAllRecords();
            }
            listaMundos[0].ListaNiveles[0].Desbloquear();
            dBaseExtendida.NumPlugemonCapturadosDesdeElPrincipio = 0;
            SaveSaveGamesInDisk();
        }

        /// <summary>
        /// While playing and unpaused, the level updates with a flag that is true only in the
        /// moviendo stage, so the intro stages, restarts and summary update it with false. While
        /// paused it is not updated at all. In any other outer state the current level gets
        /// ResetEspecial every frame.
        /// </summary>
        private void UpdateEscena()
        {
            if (estadoJuegoActual == cEstadoJuego.jugando)
            {
                if (!juegoPausado)
                {                   
                    GetNivelActual().Update(estadoPartidaActual == cEstadoPartida.moviendo);
                }
            }
            else
            {
                GetNivelActual().ResetEspecial();
            }
        }

        /// <summary>
        /// Zeroes the music delay so GestionarMusica plays the level track on the next playing
        /// frame, then stops every level track.
        /// </summary>
        public override void ReseteoEspecial()
        {
            temporizadorAntesDeVolverAReproducirMusicaEnJuego.ActualTimeSinProteccion = 0f;
            for (int i = 0; i < listaMusicasPrincipales.Count; i++)
            {
                listaMusicasPrincipales[i].Stop();
            }
        }

        /// <summary>
        /// Puts the current level into its starting state, either for a fresh entry (reiniciando
        /// false) or a restart (true). A fresh entry also sets the inner state to neutro; on a
        /// restart GestionarEstadoPartidaReiniciando does that after the cover fade.
        /// </summary>
        private void ResetMapa(bool reiniciando, string zona)
        {
            // World index modulo cBaseExtendida.NUM_MUNDOS.
            indiceFondoPrincipalActivado = dBaseExtendida.indiceMundoActual % cBaseExtendida.NUM_MUNDOS;

            if (!reiniciando)
            {
                estadoPartidaActual = cEstadoPartida.neutro;
            }            
           
            // Activate gets false only on a death or pause restart, which keeps the checkpoints;
            // a level entered from the summary starts without the last level's checkpoints.
            GetNivelActual().Activate(!reiniciando || !ponerFondoIniciando);            

            // The camera is snapped to ZOOM_MINIMO_REAL over the last logical point before the
            // intro begins.
            ForzarRestauracionDeZoom();
            numIntentosActual = (reiniciando && ponerFondoIniciando) ? numIntentosActual + 1 : 0; // a death or pause restart is one more attempt
            tiempoActual = 0;
            // Friction comes from the world, so all levels of a world share it.
            dBaseExtendida.FriccionActualEnSuelo = GetMundoActual().FriccionSuelo;
            dBaseExtendida.FriccionActualEnAire = GetMundoActual().FriccionAire;
            // Pause widgets are hidden and the pause button shown, so a pause left open before the
            // restart is cleared.
            botonContinuarPausa.Fading = 0;
            botonBackPausa.Fading = 0;
            botonRestartPausa.Fading = 0;
            botonForzarVictoriaPausa.Fading = 0;

            textoPausa.Fading = 0;
            fondoPausa.Fading = 0;
            botonPausa.Fading = 1;
            juegoPausado = false;

            //ACTUALIZACION DE LOS TIMERS DE RECORRIDO DE CAMARA SOBRE PLUGEMONS Y DE MOSTRAR/OCULTAR PORTAL DIMENSIONAL
            temporizadorEnPartidaRecorridoDeCamaraSobrePlugemons.ActualTime = tiempoEnPartidaRecorridoDeCamaraSobrePlugemons;
            temporizadorEnPartidaMostrarPortalDimensional.ActualTime = tiempoEnPartidaMostrarPortalDimensional;
            temporizadorEnPartidaSacarReyDePortalDimensional.ActualTime = tiempoEnPartidaSacarReyDePortalDimensional;
            temporizadorEnPartidaOcultarPortalDimensional.ActualTime = tiempoEnPartidaOcultarPortalDimensional;

            // The tour path is reset to two points at cFondo.POSICIONATOMARPORCULO2D.
            // CalcularSplineRecorridoDeCamaraSobrePlugemons below replaces it only when a tour
            // applies.
            splineRecorridoCamaraSobrePlugemons.Clear();
            splineRecorridoCamaraSobrePlugemons.AddPoint2D(cFondo.POSICIONATOMARPORCULO2D, false);
            splineRecorridoCamaraSobrePlugemons.AddPoint2D(cFondo.POSICIONATOMARPORCULO2D, true);
            splineRecorridoCamaraSobrePlugemons.Restart();


            //DEBO DE EMPEZAR CON LOS PUNTOS A 0
            dBaseExtendida.PuntosObtenidosEstaFase = 0;
            dBaseExtendida.NumPlugemonsLiberadosEsteNivel = 0;
            // Story and help flags are cleared too, so a help text left open before a restart no
            // longer holds physics or the clock.
            dBaseExtendida.AlgunaHistoriaActivada = false;
            dBaseExtendida.AlgunaAyudaActivada = false;
           

            areaTextoAyuda.Reset();
            CalcularSplineRecorridoDeCamaraSobrePlugemons();

            // The level music is stopped last; GestionarMusica starts it again once play resumes.
            ReseteoEspecial();
        }

        /// <summary>
        /// Last intro stage: once its timer (0 s by default) has run out, it hides the entry portal
        /// and hands over to free play. Input stays blocked until then.
        /// </summary>
        private void GestionarEstadoPartidaOcultarPortalDimensional()
        {
            dBaseExtendida.inputBloqueadoPorNoJugando = true;
            if (temporizadorEnPartidaOcultarPortalDimensional.GetZero())
            {
                GetNivelActual().OcultarPortalDeEntradaAFase();
                estadoPartidaActual = cEstadoPartida.moviendo;
            }
            // The timer ticks after the check, so the stage lasts at least one frame even when its
            // timer is already spent.
            temporizadorEnPartidaOcultarPortalDimensional.Update();
        }

        /// <summary>
        /// First intro stage, entered from the level menu, a new game or a restart. It snaps the
        /// zoom, rebuilds the tour, fades out fondoIniciando and the story backdrop, and records
        /// the run's world and level for the summary. It moves to the tour only when
        /// fondoIniciando, the backdrop and the level's own black cover are all gone.
        /// </summary>
        private void GestionarEstadoPartidaNeutro()
        {
            dBaseExtendida.inputBloqueadoPorNoJugando = true;
            ForzarRestauracionDeZoom();
            // Rebuilt every frame here, so the tour starts from its first point at the moment the
            // stage changes.
            CalcularSplineRecorridoDeCamaraSobrePlugemons();
            fondoIniciando.DecrementarFading(1f);

            // fondoIniciando is held at 0 while the story backdrop is still visible.
            if (fondoBaseParaVideoHistoria.Fading > 0)
            {
                fondoIniciando.Fading = 0;
            }
            

            indiceMapaParaParticulas = dBaseExtendida.indiceMundoActual;

            indiceMundoAnterior = dBaseExtendida.indiceMundoActual;
            indiceNivelAnterior = dBaseExtendida.indiceNivelActual;

            // The backdrop fades at half the rate of fondoIniciando, so after a new game it is the
            // backdrop that holds this stage longest.
            fondoBaseParaVideoHistoria.DecrementarFading(0.5f);

            if (fondoIniciando.Fading <= 0)
            {
                if (fondoBaseParaVideoHistoria.Fading <= 0)
                {
                    if (GetNivelActual().FondoNegroInvisible)
                    {
                        // Called once, in the frame that moves on to the tour.
                        GetNivelActual().EsclavizarPlugemons();
                        estadoPartidaActual = cEstadoPartida.recorridoCamara;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the camera tour when the level has more than one character and
        /// dBaseExtendida.RecorridoCamera is on; otherwise the path from ResetMapa stays. Character
        /// 1 is added twice (before the loop and as its first point), then 2 up to the last, then
        /// character 0 closes the path. With three characters at A0, A1, A2 the points are A1, A1,
        /// A2, A0, so the tour ends on character 0.
        /// </summary>
        private void CalcularSplineRecorridoDeCamaraSobrePlugemons()
        {
            if (GetNivelActual().DinamicListaPosicionesPersonajesActuales.Count > 1 && dBaseExtendida.RecorridoCamera)
            {
                splineRecorridoCamaraSobrePlugemons.Clear();
                splineRecorridoCamaraSobrePlugemons.AddPoint2D(GetNivelActual().DinamicListaPosicionesPersonajesActuales[1], false);
                for (int i = 1; i < GetNivelActual().DinamicListaPosicionesPersonajesActuales.Count; i++)
                {
                    splineRecorridoCamaraSobrePlugemons.AddPoint2D(GetNivelActual().DinamicListaPosicionesPersonajesActuales[i], false);
                }
                splineRecorridoCamaraSobrePlugemons.AddPoint2D(GetNivelActual().DinamicListaPosicionesPersonajesActuales[0], true);
                splineRecorridoCamaraSobrePlugemons.Restart();
                // The path takes one step and its point becomes the camera target before the snap,
                // because ForzarRestauracionDeZoom aims at ultimaPosicionLogicaDeCamara.
                splineRecorridoCamaraSobrePlugemons.UpdateUntilEnd(1f);

                ultimaPosicionLogicaDeCamara = splineRecorridoCamaraSobrePlugemons.GetActualPoint();
                ForzarRestauracionDeZoom();
            }
        }

        /// <summary>
        /// Second intro stage. It waits for both its 0.25 s timer and the end of the tour path,
        /// then opens the entry portal. Holding OK advances the tour at 6 instead of 1; with no
        /// tour, the placeholder path is advanced at 90.
        /// </summary>
        private void GestionarEstadoPartidaRecorridoCamara()
        {
            dBaseExtendida.inputBloqueadoPorNoJugando = true;
            if (temporizadorEnPartidaRecorridoDeCamaraSobrePlugemons.GetZero() && splineRecorridoCamaraSobrePlugemons.EndState)
            {
                GetNivelActual().ActivarPortalDeEntradaAFase();
                estadoPartidaActual = cEstadoPartida.mostrarPortalDimensional;
            }
            temporizadorEnPartidaRecorridoDeCamaraSobrePlugemons.Update();

            if(GetNivelActual().DinamicListaPosicionesPersonajesActuales.Count>1 && dBaseExtendida.RecorridoCamera)
            {
                if (dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK))
                {
                    splineRecorridoCamaraSobrePlugemons.UpdateUntilEnd(6f);
                }
                else
                {
                    splineRecorridoCamaraSobrePlugemons.UpdateUntilEnd(1f);
                }
            }
            else
            {
                splineRecorridoCamaraSobrePlugemons.UpdateUntilEnd(90f);
            }
        }

        /// <summary>
        /// Third intro stage: after its 0.25 s delay the character is forced into the entry portal
        /// and the next stage starts.
        /// </summary>
        private void GestionarEstadoPartidaMostrarPortalDimensional()
        {
            dBaseExtendida.inputBloqueadoPorNoJugando = true;
            if (temporizadorEnPartidaMostrarPortalDimensional.GetZero())
            {
                GetNivelActual().ForzarPersonajeEnPortalDeEntradaAFase();
                estadoPartidaActual = cEstadoPartida.sacarReyDePortalDimensional;
            }
            temporizadorEnPartidaMostrarPortalDimensional.Update();
        }

        /// <summary>
        /// Fourth intro stage: a plain 0.25 s wait before the portal is hidden.
        /// </summary>
        private void GestionarEstadoPartidaSacarReyDePortalDimensional()
        {
            dBaseExtendida.inputBloqueadoPorNoJugando = true;
            if (temporizadorEnPartidaSacarReyDePortalDimensional.GetZero())
            {
                estadoPartidaActual = cEstadoPartida.ocultarPortalDimensional;
            }
            temporizadorEnPartidaSacarReyDePortalDimensional.Update();
        }

        /// <summary>
        /// Free play. A fresh OK press closes any open help text, and physics runs only with no
        /// help open and the game unpaused. While paused, the pause widgets fade in and take input.
        /// While unpaused the clock runs, and the level is checked in order for a restart
        /// condition, a freed king, then a pause request, so a restart wins over a finish in the
        /// same frame.
        /// </summary>
        private void GestionarEstadoPartidaMoviendo()
        {
            // Edge test used for single presses throughout the class: the button is set in
            // GetButtonPressedAS but not in GetButtonPressedLS.
            if (dBaseExtendida.Input.GetButtonPressedAS(cPad.botonEstandarOK) && !dBaseExtendida.Input.GetButtonPressedLS(cPad.botonEstandarOK))
            {
                dBaseExtendida.AlgunaAyudaActivada = false;
            }

            dBaseExtendida.ActualizarFisica = !dBaseExtendida.AlgunaAyudaActivada && !juegoPausado;

            if (!dBaseExtendida.AlgunaAyudaActivada)
            {
                if (juegoPausado)
                {
                    botonContinuarPausa.IncrementarFading(9);
                    botonBackPausa.IncrementarFading(9);
                    botonRestartPausa.IncrementarFading(9);
                    botonForzarVictoriaPausa.IncrementarFading(9);
                    textoPausa.IncrementarFading(9);
                    fondoPausa.IncrementarFading(9);
                    botonPausa.DecrementarFading(9);

                    // The pause label uses 1-based numbers: world index 2 with level index 0 reads
                    // "World 3-1".
                    textoPausa.Texto = "World " + (dBaseExtendida.indiceMundoActual + 1) + "-" + (dBaseExtendida.indiceNivelActual + 1);

                    // Pause buttons respond only once the pause background has fully faded in, so
                    // presses during the fade do nothing.
                    if (fondoPausa.Fading >= 1)
                    {
                        if (botonBackPausa.GetPressed() || dBase.Input.BackApretadoEnPhone)
                        {
                            VolverAMenuNiveles();
                        }
                        else if (botonRestartPausa.GetPressed())
                        {
                            // Same restart setup as for a lost run: a 1 s timer, one pending reset
                            // and the cover fade.
                            temporizadorReiniciando.ActualTime = 1f;
                            resetearMapaEnEstadoReiniciando = true;
                            ponerFondoIniciando = true;
                            estadoPartidaActual = cEstadoPartida.reiniciando;
                        }
                        else if (botonContinuarPausa.GetPressed())
                        {
                            juegoPausado = false;
                        }
                    }
                }
                else
                {
                    // LastMilliseconds is turned into seconds. The clock therefore stops while
                    // paused or while a help text is open.
                    tiempoActual += dBase.LastMilliseconds / 1000f;

                    botonContinuarPausa.DecrementarFading(9);
                    botonBackPausa.DecrementarFading(9);
                    botonRestartPausa.DecrementarFading(9);
                    botonForzarVictoriaPausa.DecrementarFading(9);
                    textoPausa.DecrementarFading(9);
                    fondoPausa.DecrementarFading(9);
                    botonPausa.IncrementarFading(9);

                    // ReyMuriendoOMuertoOLiberadoDuranteTiempoPredefinidoCumplido is tested before
                    // ReyLiberado, so the summary is reached only when that first condition is
                    // false.
                    if (GetNivelActual().ReyMuriendoOMuertoOLiberadoDuranteTiempoPredefinidoCumplido)
                    {
                        temporizadorReiniciando.ActualTime = 1f;
                        resetearMapaEnEstadoReiniciando = true;
                        ponerFondoIniciando = true;
                        estadoPartidaActual = cEstadoPartida.reiniciando;
                    }
                    else if (GetNivelActual().ReyLiberado)
                    {
                        NuevoNivelAcabado();
                    }
                    else if (botonPausa.GetPressed() || dBase.Input.BackApretadoEnPhone)
                    {
                        // Input is reset as the pause opens.
                        dBase.Input.Reset(0.250f, 0.300f);
                        juegoPausado = true;
                    }
                }
            }
        }

        /// <summary>
        /// Restart sequence. With ponerFondoIniciando, the cover fades in while the 1 s timer runs,
        /// ResetMapa runs once the cover is fully opaque, and after the timer the cover fades out.
        /// Without the cover, ResetMapa runs in the first frame. The level returns to neutro only
        /// when the timer is spent and the cover is gone.
        /// </summary>
        private void GestionarEstadoPartidaReiniciando()
        {
            bool terminado = true;
            if (!temporizadorReiniciando.GetZero())
            {
                terminado = false;
                if (ponerFondoIniciando)
                {
                    fondoIniciando.IncrementarFading(1f);
                }
            }
            else
            {
                fondoIniciando.DecrementarFading(1f);
            }

            // The reset waits for fondoIniciando to be fully opaque, or runs at once when no cover
            // is used.
            if (fondoIniciando.Fading >= 1 || !ponerFondoIniciando)
            {
                if (resetearMapaEnEstadoReiniciando)
                {
                    resetearMapaEnEstadoReiniciando = false;
                    ResetMapa(true, "reiniciando");
                }
                indiceMapaParaParticulas = dBaseExtendida.indiceMundoActual;
            }

            if (fondoIniciando.Fading > 0)
            {
                terminado = false;
            }

            temporizadorReiniciando.Update();

            if (terminado)
            {
                estadoPartidaActual = cEstadoPartida.neutro;
                // Also sets the outer state to jugando, which the summary already has when it
                // enters this state.
                estadoJuegoActual = cEstadoJuego.jugando;
            }
        }

        /// <summary>
        /// Level summary. The clouds close by one unit per elapsed millisecond and the text is
        /// rebuilt every frame. Once the clouds are closed, a 1 s minimum wait runs (held at 1 s
        /// until then). After it, if TwitterManagerActivado is false, the summary goes on
        /// automatically or through its buttons.
        /// </summary>
        private void GestionarEstadoPartidaResumen()
        {
            offsetResumen = offsetResumen - dBase.GameTime.ElapsedGameTime.Milliseconds;
            if (offsetResumen <= 0)
            {
                offsetResumen = 0;
            }

            // English text serves both ingles and frances; only espanol gets Spanish text.
            switch (cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                case cPrefijo.cTipoIdioma.frances:
                    textoResumen = "World " + (indiceMundoAnterior + 1) + "-" + (indiceNivelAnterior + 1);
                    // Time shown as seconds and hundredths. Example: 12.345 s gives "12,34 s",
                    // 12.05 s gives "12,05 s".
                    textoResumen += "\nTime: " + (int)tiempoActual + "," + ((int)((tiempoActual - (int)tiempoActual) * 100f)).ToString("00") + " s";
                    // Item counts come from the level just played, looked up through
                    // indiceMundoAnterior and indiceNivelAnterior.
                    textoResumen += "\nCaptured Items: " + GetNivelConcretoMundoConcreto(indiceMundoAnterior, indiceNivelAnterior).NumItemsRecogidos + " / " + GetNivelConcretoMundoConcreto(indiceMundoAnterior, indiceNivelAnterior).NumItemsParaRecoger;
                    textoResumen += "\nLevel Points: " + dBaseExtendida.PuntosObtenidosEstaFase;
                    // The score is recomputed from the clock and attempt count.
                    // GuardarRecordsActualesYDesbloquearMundos stores the same value.
                    textoResumen += "\nSCORE: " + GetHighscoreActual();
                    break;
                case cPrefijo.cTipoIdioma.espanol:
                    textoResumen = "Mundo " + (indiceMundoAnterior + 1) + "-" + (indiceNivelAnterior + 1);
                    textoResumen += "\nTiempo: " + (int)tiempoActual + "," + ((int)((tiempoActual - (int)tiempoActual) * 100f)).ToString("00") + " s";
                    textoResumen += "\nObjetos Capturados: " + GetNivelConcretoMundoConcreto(indiceMundoAnterior, indiceNivelAnterior).NumItemsRecogidos + " / " + GetNivelConcretoMundoConcreto(indiceMundoAnterior, indiceNivelAnterior).NumItemsParaRecoger;
                    textoResumen += "\nPuntos del Nivel: " + dBaseExtendida.PuntosObtenidosEstaFase;
                    textoResumen += "\nPuntuacion: " + GetHighscoreActual();
                    break;
            }

            contenedorTextoResumen.Texto = textoResumen;
            SetTextoAPostearEnTwitter();

            if (offsetResumen <= 0)
            {
                if (temporizadorMinimoEnResumen.GetZero() && !TwitterManagerActivado)
                {
                    // Automatic mode records and saves, then restarts into the now-current level
                    // without the cover fade; that level then begins at neutro.
                    if (resumenAutomatico)
                    {
                        DesbloquearSiguienteFaseYGuardar(false);
                        dBase.Input.Reset(0.250f, 0.300f);
                        Console.WriteLine("Se sigue al siguiente nivel automatico");
                        estadoJuegoActual = cEstadoJuego.jugando;
                        resetearMapaEnEstadoReiniciando = true;
                        ponerFondoIniciando = false;
                        estadoPartidaActual = cEstadoPartida.reiniciando;
                        temporizadorReiniciando.ActualTime = 1f;
                    }
                    else if (botonSiguienteResumen.GetPressed())
                    {
                        DesbloquearSiguienteFaseYGuardar(false);
                        dBase.Input.Reset(0.250f, 0.300f);
                        estadoJuegoActual = cEstadoJuego.jugando;
                        resetearMapaEnEstadoReiniciando = true;
                        ponerFondoIniciando = false;
                        estadoPartidaActual = cEstadoPartida.reiniciando;
                        temporizadorReiniciando.ActualTime = 1f;
                    }
                    else if (botonBackResumen.GetPressed() || dBase.Input.BackApretadoEnPhone)
                    {
                        // Going back still records and saves the finished level before returning
                        // to the level menu.
                        DesbloquearSiguienteFaseYGuardar(true);
                        dBase.Input.Reset(0.250f, 0.300f);
                        VolverAMenuNiveles();
                    }
                    else if (botonReiniciarResumen.GetPressed())
                    {
                        // Replay records and unlocks as usual, then puts the indices back on the
                        // level just finished before the reset.
                        DesbloquearSiguienteFaseYGuardar(false);
                        dBase.Input.Reset(0.250f, 0.300f);
                        dBaseExtendida.indiceMundoActual = indiceMundoAnterior;
                        dBaseExtendida.indiceNivelActual = indiceNivelAnterior;
                        estadoJuegoActual = cEstadoJuego.jugando;
                        resetearMapaEnEstadoReiniciando = true;
                        ponerFondoIniciando = false;
                        estadoPartidaActual = cEstadoPartida.reiniciando;
                        temporizadorReiniciando.ActualTime = 1f;
                    }
                }
                // The minimum-wait timer only starts counting once the clouds are closed; until
                // then the else branch keeps it at 1 s.
                temporizadorMinimoEnResumen.Update();
            }
            else
            {
                temporizadorMinimoEnResumen.ActualTime = 1f;
            }
        }

        /// <summary>
        /// Builds the twelve worlds in a fixed order. The save layout, the side-menu indices 8 to
        /// 11 and the world menu all depend on that order. The current level is then activated.
        /// </summary>
        private void LoadMapas()
        {
            listaMundos.Add(new cMundo1(dBaseExtendida));
            listaMundos.Add(new cMundo2(dBaseExtendida));
            listaMundos.Add(new cMundo3(dBaseExtendida));
            listaMundos.Add(new cMundo4(dBaseExtendida));
            listaMundos.Add(new cMundo5(dBaseExtendida));
            listaMundos.Add(new cMundo6(dBaseExtendida));
            listaMundos.Add(new cMundo7(dBaseExtendida));
            listaMundos.Add(new cMundo8(dBaseExtendida));
            listaMundos.Add(new cMundo9(dBaseExtendida));
            listaMundos.Add(new cMundo10(dBaseExtendida));
            listaMundos.Add(new cMundo11(dBaseExtendida));
            listaMundos.Add(new cMundo12(dBaseExtendida));
            GetNivelActual().Activate(true);
        }

        /// <summary>
        /// Registers 31 achievements, in list order, with the achievement manager.
        /// </summary>
        public override void DefineLogrosInManager()
        {
            LogroManager.ListaLogros.Add(new cLogro1(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro2(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro3(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro4(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro5(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro6(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro7(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro8(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro9(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro10(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro11(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro12(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro13(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro14(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro15(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro16(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro17(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro18(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro19(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro20(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro21(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro22(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro23(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro24(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro25(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro26(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro27(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro28(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro29(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro30(dBaseExtendida));
            LogroManager.ListaLogros.Add(new cLogro31(dBaseExtendida));
        }        

        /// <summary>
        /// Unlocks world 0 and rechecks world completion. It is called on every menuMundo frame and
        /// when the story video ends, and hayQueDesbloquearAlInicio limits the work to the first
        /// call after the flag is set.
        /// </summary>
        private void DesbloquearAlInicio()
        {
            if(hayQueDesbloquearAlInicio)
            {
                hayQueDesbloquearAlInicio = false;

                listaMundos[0].Desbloquear("DesbloquearAlInicio");
                ComprobarNivelesParaVerSiHayQueDesbloquearAlgunoQueNoEstaYaDesbloqueado();
                ComprobarMundosParaVerSiHanDeInformarDeQueHanSidoTerminados();
            }
            
        }

        /// <summary>
        /// Loads the world-change, level-change, finish and selection sounds, the music delay
        /// timer, and the five level tracks musicaEscena_1 to musicaEscena_5, each typed as sfx.
        /// </summary>
        private void LoadSonidos()
        {
            sonidoCambioDeMundo = new cSound(dBase, "sonidoCambioDeMundo", false);
            sonidoCambioDeNivel = new cSound(dBase, "sonidoCambioDeNivel", false);
            sonidoPantallaAcabada = new cSound(dBase, "sonidoPantallaAcabada", true);
            for (int i = 0; i < 5; i++)
            {
                listaMusicasPrincipales.Add(new cSound(dBase, "musicaEscena_" + (i + 1), true));
                listaMusicasPrincipales[i].TipoSonido = cSound.cTipoSonido.sfx;
            }
            sonidoSeleccion = new cSound(dBase, "sonidoSeleccion", false);

            temporizadorAntesDeVolverAReproducirMusicaEnJuego = new cTimer(dBase);
        }

        /// <summary>
        /// Fills the credits text with section headings, each followed by its name lines, the
        /// sections separated by four line breaks; a closing line follows more blank lines.
        /// LoadEscena sets the CreditosManager limits.
        /// </summary>
        private void SetTextoCreditosManager()
        {
            CreditosManager.Texto.Texto = "DIRECTORS";
            CreditosManager.Texto.Texto += "\n\nMark Stone";
            CreditosManager.Texto.Texto += "\nP. Lindqvist";

            CreditosManager.Texto.Texto += "\n\n\n\n";
            CreditosManager.Texto.Texto += "ART";
            CreditosManager.Texto.Texto += "\n\nMark Stone";
            CreditosManager.Texto.Texto += "\nClara Moss";

            CreditosManager.Texto.Texto += "\n\n\n\n";
            CreditosManager.Texto.Texto += "PROGRAMMING";
            CreditosManager.Texto.Texto += "\n\nP. Lindqvist";

            CreditosManager.Texto.Texto += "\n\n\n\n";
            CreditosManager.Texto.Texto += "ANIMATION";
            CreditosManager.Texto.Texto += "\n\nMark Stone";
            CreditosManager.Texto.Texto += "\nHugo Brandt";

            CreditosManager.Texto.Texto += "\n\n\n\n";
            CreditosManager.Texto.Texto += "MUSIC";
            CreditosManager.Texto.Texto += "\nOliver";
            CreditosManager.Texto.Texto += "\n\nP. Lindqvist";

            CreditosManager.Texto.Texto += "\n\n\n\n";
            CreditosManager.Texto.Texto += "TESTING";
            CreditosManager.Texto.Texto += "\n\nP. Lindqvist";
            CreditosManager.Texto.Texto += "\nLeo Marsh";
            CreditosManager.Texto.Texto += "\nIan Ford";
            CreditosManager.Texto.Texto += "\nEd Hale";
            CreditosManager.Texto.Texto += "\nTim Ward";

            CreditosManager.Texto.Texto += "\n\n\n\n";
            CreditosManager.Texto.Texto += "LASHES";
            CreditosManager.Texto.Texto += "\n\nSam Price";
            CreditosManager.Texto.Texto += "\nNora Kell";
            CreditosManager.Texto.Texto += "\nPaul Dorn";
            CreditosManager.Texto.Texto += "\nMax Ober";
            CreditosManager.Texto.Texto += "\nTim Ward";

            CreditosManager.Texto.Texto += "\n\n\n\n";
            CreditosManager.Texto.Texto += "\n\n\n\n";
            CreditosManager.Texto.Texto += "\n\n\n\n";
            CreditosManager.Texto.Texto += "\nBy Sample Studio...";

        }

        /// <summary>
        /// Lays out the shared manager screens, turns on the pixelable render target and the
        /// distorter, and creates the camera. It also builds the help area, the tour placeholder
        /// path, the intro and restart timers, the pause widgets and the summary widgets.
        /// </summary>
        private void LoadEscena()
        {
            // The back buttons of the achievement, score and options screens share one size and
            // position; the credits back button differs only in height.
            LogroManager.TextoSumaPuntosLogros.Position2D = new Vector2(40, -715);
            LogroManager.BotonBackLogros.Scale2D = new Vector2(130, 65);
            LogroManager.BotonBackLogros.Position2D = new Vector2(935, -712);

            ScoreManager.BotonBackScore.Scale2D = new Vector2(130, 65);
            ScoreManager.BotonBackScore.Position2D = new Vector2(935, -712);

            OptionsManager.BotonBackOptions.Scale2D = new Vector2(130, 65);
            OptionsManager.BotonBackOptions.Position2D = new Vector2(935, -712);

            CreditosManager.BotonBackCreditos.Scale2D = new Vector2(130, 65);
            CreditosManager.BotonBackCreditos.Position2D = new Vector2(935, -52);

            CreditosManager.LimiteVerticalA = -630;
            CreditosManager.LimiteVerticalB = -990;
            CreditosManager.LimiteVerticalC = 2500;

            ActivateRTTPixelable();
            ActivateDistorter();

            LoadCamera();

            areaTextoAyuda = new cAreaTextoAyuda(dBaseExtendida);
            splineRecorridoCamaraSobrePlugemons = new cSpline(dBase);
            splineRecorridoCamaraSobrePlugemons.AddPoint2D(cFondo.POSICIONATOMARPORCULO2D, false);
            splineRecorridoCamaraSobrePlugemons.AddPoint2D(cFondo.POSICIONATOMARPORCULO2D, true);

            temporizadorReiniciando = new cTimer(dBase);
            temporizadorEnPartidaRecorridoDeCamaraSobrePlugemons = new cTimer(dBase);
            temporizadorEnPartidaMostrarPortalDimensional = new cTimer(dBase);
            temporizadorEnPartidaSacarReyDePortalDimensional = new cTimer(dBase);
            temporizadorEnPartidaOcultarPortalDimensional = new cTimer(dBase);

            textoPausa = new cTexto2D(dBase); textoPausa.Position2D = new Vector2(20, -720); textoPausa.Size = 60; textoPausa.relativeTo = cRelative.BottomLeft; textoPausa.Fading = 0f;
            fondoPausa = new cFondo(dBase, "fondoPausa", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.SinPrefijos); fondoPausa.Fading = 0;
            fondoIniciando = new cFondo(dBase, "fondoIniciando", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.normal);

            // Summary widgets are created 1024 units off their closed position, matching
            // offsetResumen's open value. GestionarResumen moves them afterwards.
            offsetResumen = 1024;
            fondoResumenNube1 = new cFondo(dBase, "fondoResumenNube1", new Vector2(512, -384 + offsetResumen), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.normal);
            fondoResumenNube2 = new cFondo(dBase, "fondoResumenNube2", new Vector2(512, -384 - offsetResumen), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.soloIdiomaAuto);

            contenedorTextoResumen = new cTexto2D(dBase); contenedorTextoResumen.Size = 40; contenedorTextoResumen.relativeTo = cRelative.BottomLeft; contenedorTextoResumen.Position2D=new Vector2(400, -410+offsetResumen);
            botonSiguienteResumen = new cBoton(dBase, "botonSiguienteNivel", new Vector2(512-230f, -384-306+ offsetResumen), 2* new Vector2(65*2, 65), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.LeftShoulder, cPad.botonEstandarOK);
           
            botonBackResumen = new cBoton(dBase, "botonBack", new Vector2(512, -384 - 306 + offsetResumen), 2*new Vector2(65 * 2, 65), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.Select, cPad.Select);
            botonReiniciarResumen = new cBoton(dBase, "botonRestart", new Vector2(512+230, -384-306+ offsetResumen), 2* new Vector2(65*2, 65), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.LeftTrigger, cPad.LeftTrigger);
            

            botonBackPausa = new cBoton(dBase, "botonBack", new Vector2(512, -384 - 36), new Vector2(256, 128), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.Select, cPad.Select); botonBackPausa.Fading = 0f;
            botonRestartPausa = new cBoton(dBase, "botonRestart", new Vector2(512, -384 - 186), new Vector2(256, 128), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.LeftTrigger, cPad.LeftTrigger); botonRestartPausa.Fading = 0f;
            botonContinuarPausa = new cBoton(dBase, "botonContinuar", new Vector2(512, -384 + 114), new Vector2(256, 128), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.botonEstandarOK, cPad.botonEstandarOK); botonContinuarPausa.Fading = 0f;
            botonForzarVictoriaPausa = new cBoton(dBase, "botonForzarVictoria", new Vector2(999999 + 900, -384+344), new Vector2(32, 32), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.BackSpace, cPad.BackSpace); botonForzarVictoriaPausa.Fading = 0f;

            botonBackSeleccionNiveles = new cBoton(dBase, "botonBack", new Vector2(920, -720), 1.5f*new Vector2(65 * 2, 65), cPrefijo.cTipoPrefijo.SinPrefijos, cPad.Select, cPad.Select); botonBackSeleccionNiveles.Fading = 0f;
            botonPausa = new cBoton(dBase, "botonPausa", new Vector2(110,-90000), new Vector2(100,50), cPrefijo.cTipoPrefijo.soloIdiomaAuto, cPad.Start, cPad.Select);
            

            // The lighting manager built here is the one DrawGame_BeforeMainClear generates before
            // each main clear.
            manejadorIluminacion = new cManejadorIluminacion2D(dBaseExtendida);
            manejadorViento = new cManejadorViento(dBaseExtendida);

            temporizadorMinimoEnResumen = new cTimer(dBase);
            temporizadorEntreCambioDePersonajes = new cTimer(dBase);
            temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar = new cTimer(dBase);
            temporizadorGuardado = new cTimer(dBase);
            temporizadorEntreVibraciones = new cTimer(dBase);
        }

        /// <summary>
        /// Builds the world-menu and level-menu visuals: sky, islands, water, ship, clouds, the
        /// island selector, water tiles, the zoomed level background, the trial notice, the level
        /// selector and the level buttons. It ends by placing the level selector on level 0.
        /// </summary>
        private void LoadMenu()
        {
            fondoMenuEspecial = new cFondo(dBase, "fondoMenuEspecial", new Vector2(-512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.soloIdiomaAuto);

            fondoMenuCielo = new cFondoAnimado(dBase, "fondoMenuCielo", new Vector2(512,-384), new Vector2(1600,1600), 1, cPrefijo.cTipoPrefijo.soloIdiomaAuto);
            fondoMenuIslas = new cFondo(dBase, "fondoMenuIslas", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.soloIdiomaAuto);
            fondoMenuAgua = new cFondoAnimado(dBase, "fondoMenuAgua", new Vector2(512, -384), new Vector2(1024, 768), 11, cPrefijo.cTipoPrefijo.soloIdiomaAuto);

            // The island selector's path starts as two copies of the current world's button
            // position, so the first frame shows no flight.
            posicionObjetivoFondoSeleccionIsla = GetMundoActual().PosicionBoton;
            splineVueloFondoSeleccionIsla = new cSpline(dBase);
            splineVueloFondoSeleccionIsla.AddPoint2D(posicionObjetivoFondoSeleccionIsla, false);
            splineVueloFondoSeleccionIsla.AddPoint2D(posicionObjetivoFondoSeleccionIsla, true);
            fondoSeleccionIslaParado = new cFondoAnimado(dBase, "fondoSeleccionIsla", new Vector2(512, -384), new Vector2(200, 266), 14, cPrefijo.cTipoPrefijo.soloIdiomaAuto); 
            fondoSeleccionIslaCambiando = new cFondoAnimado(dBase, "r_saltando_enElAire", new Vector2(512, -384), new Vector2(80, 106.4f), 8, cPrefijo.cTipoPrefijo.soloIdiomaAuto);

            fondoMenuNave = new cFondo(dBase, "fondoMenuNave_1", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.soloIdiomaAuto);
            // Two cloud layers side by side at x 0 and 1024. UpdateFades scrolls them and wraps
            // each one by 2048.
            for (int i = 0; i < 2; i++)
            {
                listaFondosMenuNubes.Add(new cFondo(dBase, "fondoMenuNubes", new Vector2(i * 1024, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.soloIdiomaAuto));
            }
            // Water tiles 256 units apart. The first grid starts at y -128 with three rows, the
            // second at y -78 with four; the last argument is true for the first column only.
            for (int j = 0; j < 4; j++)
            {
                for (int k = 0; k < 3; k++)
                {
                    listaFondosAguaAnimadaTileada.Add(new cFondoAnimado(dBase, "fondoAguaAnimadaTileada", new Vector2(128 + 256*j, -128 - 256 * k), new Vector2(256.4f, 256.2f), 10, cPrefijo.cTipoPrefijo.soloIdiomaAuto, (j == 0)));
                }
            }
            for (int j = 0; j < 4; j++)
            {
                for (int k = 0; k < 4; k++)
                {
                    listaFondosAguaAnimadaTileada.Add(new cFondoAnimado(dBase, "fondoAguaAnimadaTileada", new Vector2(128 + 256 * j, -78 - 256 * k), new Vector2(256.4f, 256.2f), 10, cPrefijo.cTipoPrefijo.soloIdiomaAuto, (j == 0)));
                }
            }
            fondoNivelAmpliado = new cFondo(dBase, "fondoNivelAmpliado_1", new Vector2(512, -384), new Vector2(1024, 768), cPrefijo.cTipoPrefijo.soloIdiomaAuto);
            fondoNivelAmpliado.Fading = 0;

            // The trial notice starts hidden; UpdateFades ties its fade to the purchase button.
            fondoLimitacionTrial = new cFondo(dBase, "fondoLimitacionTrial", new Vector2(512, -40), new Vector2(360, 45), cPrefijo.cTipoPrefijo.soloIdiomaAuto);
            fondoLimitacionTrial.Fading = 0;

            if (dBase.GameServicesOn)
            {
                dBase.Common.botonPurchase.Scale2D = new Vector2(170, 80);
                dBase.Common.botonPurchase.Position2D = new Vector2(920, -384-331);
            }
            

            fondoSeleccionNivelParado = new cFondoAnimado(dBase, "r_parado_buclePrincipal", -200 * Vector2.UnitX, new Vector2(60, 79.8f), 14, cPrefijo.cTipoPrefijo.soloIdiomaAuto); fondoSeleccionNivelParado.Fading = 0;
            fondoSeleccionNivelCambiando = new cFondoAnimado(dBase, "r_andando", -200 * Vector2.UnitX, new Vector2(60, 79.8f), 8, cPrefijo.cTipoPrefijo.soloIdiomaAuto); fondoSeleccionNivelCambiando.Fading = 0;
            splineVueloFondoSeleccionNivel = new cSpline(dBase);
            splineVueloFondoSeleccionNivel.AddPoint2D(Vector2.Zero, false);
            splineVueloFondoSeleccionNivel.AddPoint2D(Vector2.Zero, true);
            // Ten grid slots, two rows of five, but a button is made only while iii is below 10,
            // giving nine. Slot row j, column jj lies at x = 140 + 190 jj, y = -310 - 230 j, so
            // the ninth is at (710, -540). GestionarManejoMenuNiveles later replaces these with
            // the world's own positions.
            int iii = 1;
            for (int j = 0; j < 2; j++)
            {
                for (int jj = 0; jj < 5; jj++)
                {
                    if (iii < 10)
                    {
                        Vector2 POS = new Vector2(-6 + 146 + jj * 190, -384 + 74 - j * 230f);
                        ListaBotonesNiveles.Add(new cBotonNivel(dBaseExtendida, POS, cPrefijo.cTipoPrefijo.soloIdiomaAuto, cPad.BackSpace, cPad.BackSpace));
                        ListaBotonesNiveles[ListaBotonesNiveles.Count - 1].Fading = 0f;
                    }
                    iii++;
                }
            }
            temporizadorEntreCambioDeMapa = new cTimer(dBase);
            temporizadorEntreCambioDeNivel = new cTimer(dBase);
            // Runs after the selector sprites and path exist, since it moves both.
            PosicionarPersonajeEnPrimerNivelEnSeleccionNiveles();
        }

        /// <summary>
        /// Creates the game camera 925 units above the screen centre (512, -384), looking at the
        /// same point on Z 0, with near and far planes of 0.001 and 4000. The position path starts
        /// as two copies of the look-at point.
        /// </summary>
        private void LoadCamera()
        {
            camera = new cCamera(dBase, "camaraPlugemons");
            camera.NearPlaneDistance = 0.001f;
            camera.FarPlaneDistance = 4000f;
            camera.Position = new Vector3(512, -384, 800+125);
            camera.LookAt = new Vector3(512, -384, 0);
            camera.FixedResolution = true;
            dBase.AddNewCamera(camera);



            splinePosicionCamera = new cSpline(dBase);
            splinePosicionCamera.AddPoint(camera.LookAt, false);
            splinePosicionCamera.AddPoint(camera.LookAt, true);
        }

        /// <summary>
        /// Moves the camera one step each frame. It picks a logical target, runs any post-tour zoom
        /// glide, clamps the zoom, and rebuilds the position path when needed before stepping along
        /// it. It then clamps the step's point to the level edges for this zoom, and rolls the zoom
        /// back without moving when no point fits.
        /// </summary>
        private void UpdateCamera()
        {
            

            // During neutro and the tour, the target follows the tour path while it is unfinished.
            // Once the tour has ended, or with one character or the tour option off, it follows
            // the selected character.
            if (splineRecorridoCamaraSobrePlugemons != null && !splineRecorridoCamaraSobrePlugemons.EndState &&
                GetNivelActual().DinamicListaPosicionesPersonajesActuales.Count > 1 && dBaseExtendida.RecorridoCamera)
            {
                if ((estadoPartidaActual == cEstadoPartida.neutro) || (estadoPartidaActual == cEstadoPartida.recorridoCamara))
                {
                    ultimaPosicionLogicaDeCamara = splineRecorridoCamaraSobrePlugemons.GetActualPoint();
                }
            }            
            else
            {
                if (!dBaseExtendida.PersonajeSeleccionadoActualmente.MuriendoOMuertoOLiberado)
                {
                    // OffsetEspecialCamara is read here and cleared just below, so a caller has to
                    // set it again every frame to keep the shift.
                    ultimaPosicionLogicaDeCamara = dBaseExtendida.PersonajeSeleccionadoActualmente.Position + dBaseExtendida.OffsetEspecialCamara;                    
                }
            }

            dBaseExtendida.OffsetEspecialCamara = Vector3.Zero;
            contZoomCameraAnterior = contZoomCamera;
            velocidadCamara = 9;
            restaurarZoomAnterior = false;
            limiteVerticalInferiorSolicitado = false;
            limiteVerticalSuperiorSolicitado = false;
            limiteHorizontalIzquierdaSolicitado = false;
            limiteHorizontalDerechaSolicitado = false;

            // The path moves slower while the smooth-transition timer runs, as it does for 1 s
            // after a character switch.
            if (!dBaseExtendida.temporizadorTransicionSuaveDeCamaraActivada.GetZero())
            {
                velocidadCamara = 4;
            }

            // After a forced zoom, contZoomCamera glides to zoomObjetivo at 0.2 units per
            // millisecond (3.2 units in a 16 ms frame); reaching it clears the flag.
            if (splineRecorridoCamaraSobrePlugemons != null && splineRecorridoCamaraSobrePlugemons.EndState && forzarZoomDespuesDeRecorridoDeCamaraSobrePlugemons)
            {
                if (contZoomCamera < zoomObjetivo)
                {
                    contZoomCamera += 0.2f * dBase.LastMilliseconds;
                    if (contZoomCamera >= zoomObjetivo)
                    {
                        contZoomCamera = zoomObjetivo;
                        forzarZoomDespuesDeRecorridoDeCamaraSobrePlugemons = false;
                    }
                }
                if (contZoomCamera > zoomObjetivo)
                {
                    contZoomCamera -= 0.2f * dBase.LastMilliseconds;
                    if (contZoomCamera <= zoomObjetivo)
                    {
                        contZoomCamera = zoomObjetivo;
                        forzarZoomDespuesDeRecorridoDeCamaraSobrePlugemons = false;
                    }
                }
                if (contZoomCamera == zoomObjetivo)
                {
                    forzarZoomDespuesDeRecorridoDeCamaraSobrePlugemons = false;
                }
            }
            
            if (contZoomCamera <= ZOOM_MINIMO_REAL)
            {
                contZoomCamera = ZOOM_MINIMO_REAL;
            }
            if (contZoomCamera > ZOOM_MAXIMO_REAL)
            {
                contZoomCamera = ZOOM_MAXIMO_REAL;
            }

            // The path is rebuilt when the previous one has finished, on a character switch, or
            // every frame of a smooth transition, so the camera keeps chasing a moving target.
            if (splinePosicionCamera.EndState || cambioDePersonaje || !dBaseExtendida.temporizadorTransicionSuaveDeCamaraActivada.GetZero())
            {               
                RecalcularSplineCamara();              

            }
                splinePosicionCamera.UpdateUntilEnd(velocidadCamara);
                                              
                cameraActualPoint = splinePosicionCamera.GetActualPoint();


                //GENERACION RESTRICCION POR CULPA DEL ZOOM

                porcentajeZoom = (contZoomCamera - ZOOM_MINIMO) / (ZOOM_MAXIMO - ZOOM_MINIMO);
                // porcentajeZoom, computed just above, is kept within 0 to 1; with the clamped
                // zoom it stays between 0.533 and 0.867.
                if (porcentajeZoom < 0)
                {
                    porcentajeZoom = 0;
                }
                if (porcentajeZoom > 1)
                {
                    porcentajeZoom = 1;
                }
                //limiteVerticalInferior
                zoomDiferencial1 = GetNivelActual().VerticalLimit.X + ZOOM_DIFERENCIAL;
                // Lower bound: the level's bottom limit plus a margin between 210 and 840, blended
                // by cFunctions.GetValorIntermedioDadoPorcentaje with porcentajeZoom.
                zoomDiferencial2 = GetNivelActual().VerticalLimit.X + ZOOM_DIFERENCIAL * ZOOM_VERTICAL_PROPORTION;
                limiteInferior = cFunctions.GetValorIntermedioDadoPorcentaje(zoomDiferencial1, zoomDiferencial2, porcentajeZoom);
                if (cameraActualPoint.Y < limiteInferior)
                {
                    limiteVerticalInferiorSolicitado = true;
                    cameraActualPoint.Y = limiteInferior;
                }

                //limiteVerticalSuperior
                zoomDiferencial1 = GetNivelActual().VerticalLimit.Y-ZOOM_DIFERENCIAL;
                // Upper bound: the level's top limit minus the same vertical margin.
                zoomDiferencial2 = GetNivelActual().VerticalLimit.Y - ZOOM_DIFERENCIAL * ZOOM_VERTICAL_PROPORTION;
                limiteSuperior = cFunctions.GetValorIntermedioDadoPorcentaje(zoomDiferencial1, zoomDiferencial2, porcentajeZoom);
                if (cameraActualPoint.Y > limiteSuperior)
                {
                    limiteVerticalSuperiorSolicitado = true;
                    cameraActualPoint.Y = limiteSuperior;
                }

            //limiteHorizontalIzquierda
                zoomDiferencial1 = GetNivelActual().HorizontalLimit.X + ZOOM_DIFERENCIAL;
                // Left bound: the level's left limit plus a margin between 210 and 1050.
                zoomDiferencial2 = GetNivelActual().HorizontalLimit.X + ZOOM_DIFERENCIAL * ZOOM_HORIZONTAL_PROPORTION;
                limiteIzquierda = cFunctions.GetValorIntermedioDadoPorcentaje(zoomDiferencial1, zoomDiferencial2, porcentajeZoom);
                if (cameraActualPoint.X < limiteIzquierda)
                {
                    limiteHorizontalIzquierdaSolicitado = true;
                    cameraActualPoint.X = limiteIzquierda;
                }

                //limiteHorizontalDerecha
                zoomDiferencial1 = GetNivelActual().HorizontalLimit.Y - ZOOM_DIFERENCIAL;
                // Right bound: the level's right limit minus the same horizontal margin.
                zoomDiferencial2 = GetNivelActual().HorizontalLimit.Y - ZOOM_DIFERENCIAL * ZOOM_HORIZONTAL_PROPORTION;
                limiteDerecha = cFunctions.GetValorIntermedioDadoPorcentaje(zoomDiferencial1, zoomDiferencial2, porcentajeZoom);
                if (cameraActualPoint.X > limiteDerecha)
                {
                    limiteHorizontalDerechaSolicitado = true;
                    cameraActualPoint.X = limiteDerecha;
                }
            
            //COMPROBACIONES LIMITES CONTRADICTORIOS SOLICITADOS
                if (limiteVerticalInferiorSolicitado && limiteVerticalSuperiorSolicitado)
                {
                    // Clamps on both sides of one axis, or bounds that cross, mean no camera point
                    // fits at this zoom. The zoom then returns to its value from the start of the
                    // call, and the camera keeps its last pose for this frame.
                    restaurarZoomAnterior = true;
                }
                if (limiteHorizontalIzquierdaSolicitado && limiteHorizontalDerechaSolicitado)
                {
                    restaurarZoomAnterior = true;
                }
                if (limiteDerecha < limiteIzquierda)
                {
                    restaurarZoomAnterior = true;
                }
                if (limiteSuperior < limiteInferior)
                {
                    restaurarZoomAnterior = true;
                }
                if (restaurarZoomAnterior)
                {
                    // Any forced zoom glide is also cancelled, so a glide into a space too narrow
                    // for it stops here.
                    contZoomCamera = contZoomCameraAnterior;
                    forzarZoomDespuesDeRecorridoDeCamaraSobrePlugemons = false;
                }
                else
                {
                    // The camera looks straight down: its target is the same point with Z set to
                    // 0.
                    camera.Position = cameraActualPoint;
                    camera.LookAt = cameraActualPoint * new Vector3(1, 1, 0);
                }                
        }

        /// <summary>
        /// Two-point path from the camera's current position to the logical point raised by the
        /// current zoom. UpdateCamera moves along it at velocidadCamara.
        /// </summary>
        private void RecalcularSplineCamara()
        {
             actualPoint = camera.Position;
             target = ultimaPosicionLogicaDeCamara + contZoomCamera * Vector3.UnitZ;

            splinePosicionCamera.Clear();
            splinePosicionCamera.Restart();
            splinePosicionCamera.AddPoint(actualPoint, false);
            splinePosicionCamera.AddPoint(target, true);
        }

        /// <summary>
        /// Snaps the camera without a glide. The zoom goes to ZOOM_MINIMO_REAL, the smooth
        /// transition is cancelled, and the path is rebuilt and run to its end in one step. The
        /// camera is placed on that point, and the post-tour zoom is armed with target
        /// ZOOM_MINIMO_REAL.
        /// </summary>
        private void ForzarRestauracionDeZoom()
        {
            contZoomCameraAnterior = ZOOM_MINIMO_REAL;
            contZoomCamera = ZOOM_MINIMO_REAL;
            dBaseExtendida.temporizadorTransicionSuaveDeCamaraActivada.ActualTime = 0;
            RecalcularSplineCamara();
            splinePosicionCamera.UpdateUntilEnd(999999f);
            cameraActualPoint = splinePosicionCamera.GetActualPoint();
            camera.Position = cameraActualPoint;
            camera.LookAt = cameraActualPoint * new Vector3(1, 1, 0);
            forzarZoomDespuesDeRecorridoDeCamaraSobrePlugemons = true;
            zoomObjetivo = ZOOM_MINIMO_REAL;            
        }

        /// <summary>
        /// Switches the controlled character; nothing happens while ReyMuriendoOMuertoOLiberado is
        /// true. A fresh LeftShoulder press after the 0.25 s cooldown asks for a switch. One is
        /// forced when the selected character is Liberado or past its predefined time and not Rey,
        /// or HaEmpezadoASobrecargar or EnSobrecargaTemporal. It is refused while input is blocked
        /// or AlgunPersonajeEnganchadoBloqueanteOSaltando is true.
        /// </summary>
        private void UpdatePersonajes()
        {
            cambioDePersonaje = false;
            
            if (!GetNivelActual().ReyMuriendoOMuertoOLiberado )                
            {
                bool UP = false;
                if (dBase.Input.GetButtonPressedAS(cPad.LeftShoulder) && !dBase.Input.GetButtonPressedLS(cPad.LeftShoulder) && temporizadorEntreCambioDePersonajes.GetZero())
                {
                    UP = true;
                }
                
                if (dBaseExtendida.PersonajeSeleccionadoActualmente.Liberado && !dBaseExtendida.PersonajeSeleccionadoActualmente.Rey)
                {
                    UP = true;                    
                }
                if (dBaseExtendida.PersonajeSeleccionadoActualmente.HaEmpezadoASobrecargar)
                {
                    UP = true;                    
                }
                if (dBaseExtendida.PersonajeSeleccionadoActualmente.EnSobrecargaTemporal)
                {
                    UP = true;                    
                }

                if (dBaseExtendida.PersonajeSeleccionadoActualmente.MuriendoOMuertoOLiberadoDuranteTiempoPredefinidoCumplido && !dBaseExtendida.PersonajeSeleccionadoActualmente.Rey)
                {
                    UP = true;                    
                }
                
                if (dBaseExtendida.inputBloqueadoPorNoJugando)
                {
                    UP = false;
                }
                if (dBaseExtendida.AlgunPersonajeEnganchadoBloqueanteOSaltando)
                {
                    UP = false;
                }
                             

                if (UP)
                {
                    temporizadorEntreCambioDePersonajes.ActualTime = 250 / 1000f;
                    bool completo = false;
                    // The index steps forward until it reaches a character for which
                    // MuriendoOMuertoOLiberadEsclavizado is false.
                    while (!completo)
                    {
                        completo = true;
                        dBaseExtendida.IncrementarIndicePersonajes();
                        if (dBaseExtendida.PersonajeSeleccionadoActualmente.MuriendoOMuertoOLiberadEsclavizado)
                        {
                            completo = false;
                        }
                    }
                    // Flags the switch for next frame's camera update and starts a 1 s smooth
                    // transition.
                    cambioDePersonaje = true;
                    dBaseExtendida.ActivarCambioDeProtagonista();
                    dBaseExtendida.temporizadorTransicionSuaveDeCamaraActivada.ActualTime = 1f;                    
                }
            }
            temporizadorEntreCambioDePersonajes.Update();
        }

        /// <summary>
        /// Per-frame handling for each outer state. The menu states keep physics off and input
        /// blocked, the side screens only fade the pause widgets and keep the menu music, and
        /// jugando turns physics and input on before running the level stages.
        /// </summary>
        private void UpdateEstados()
        {
            switch (estadoJuegoActual)
            {
                // Loading lasts one frame: it sets up the world-menu visuals and the prompt's
                // fade, then moves to the prompt.
                case cEstadoJuego.loading:
                    dBase.ActualizarFisica = false;
                    dBaseExtendida.inputBloqueadoPorNoJugando = true;
                    GestionarVisualizacionMenuMundo();
                    ActivarVideoHistoriaSiEsNecesario();
                    estadoJuegoActual = cEstadoJuego.preguntarSiSeQuiereContinuarOEmpezarNuevaPartida;
                    break;
                case cEstadoJuego.preguntarSiSeQuiereContinuarOEmpezarNuevaPartida:
                    // A profile that has never played skips the prompt and starts a new game
                    // straight away.
                    if (dBaseExtendida.EstePerfilYahaJugadoUnaPartida)
                    {
                        splineOscilacionFondosResetearYContinuarPartida.Update(2f);

                        switch (indiceContinuarPartidaOEmpezarNueva)
                        {
                            case 0:
                                fondoContinuarPartida.Position2D = new Vector2(512, -284) + splineOscilacionFondosResetearYContinuarPartida.GetActualPoint2D();
                                fondoResetearPartida.Position2D = new Vector2(512, -484);
                                break;
                            case 1:
                                fondoContinuarPartida.Position2D = new Vector2(512, -284);
                                fondoResetearPartida.Position2D = new Vector2(512, -484) + splineOscilacionFondosResetearYContinuarPartida.GetActualPoint2D();
                                break;
                        }
                    

                        // Choices are read only while FondoSafeAreaEnPantallaConAlgunFade is
                        // false.
                        if (!dBase.Common.FondoSafeAreaEnPantallaConAlgunFade)
                        {
                            int indTemp = indiceContinuarPartidaOEmpezarNueva;
                            // Left picks continue and right picks a new game; a change restarts
                            // the bobbing.
                            if (dBase.Input.GetButtonPressedAS(cPad.DPadLeft) && !dBase.Input.GetButtonPressedLS(cPad.DPadLeft))
                            {
                                indiceContinuarPartidaOEmpezarNueva = 0;
                            }
                            else if (dBase.Input.GetButtonPressedAS(cPad.DPadRight) && !dBase.Input.GetButtonPressedLS(cPad.DPadRight))
                            {
                                indiceContinuarPartidaOEmpezarNueva = 1;
                            }
                            if (indTemp != indiceContinuarPartidaOEmpezarNueva)
                            {
                                splineOscilacionFondosResetearYContinuarPartida.Restart();
                            }

                            switch (indiceContinuarPartidaOEmpezarNueva)
                            {
                                case 0:
                                    fondoContinuarPartida.TextureNameWithManualSufix="fondoContinuarPartidaActivo";
                                    fondoResetearPartida.TextureNameWithManualSufix = "fondoResetearPartidaInactivo";
                                    break;
                                case 1:
                                    fondoContinuarPartida.TextureNameWithManualSufix = "fondoContinuarPartidaInactivo";
                                    fondoResetearPartida.TextureNameWithManualSufix = "fondoResetearPartidaActivo";
                                    break;
                            }

                            // A fresh OK or Start press confirms the highlighted choice.
                            if ((dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK) && !dBase.Input.GetButtonPressedLS(cPad.botonEstandarOK)) ||
                                (dBase.Input.GetButtonPressedAS(cPad.Start) && !dBase.Input.GetButtonPressedLS(cPad.Start)))
                            {
                                switch (indiceContinuarPartidaOEmpezarNueva)
                                {
                                    case 0:
                                        ContinuarUltimaPartida();
                                        break;
                                    case 1:
                                        ResetearOEmpezarNuevaPartida();
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        ResetearOEmpezarNuevaPartida();
                    }
                    break;
                // The prompt fades out at rate 4 with both options following it, and only then is
                // the story video run.
                case cEstadoJuego.videoHistoria:
                    dBase.ActualizarFisica = false;
                    dBaseExtendida.inputBloqueadoPorNoJugando = true;
                    fondoContinuarPartidaOEmpezarNueva.DecrementarFading(4);
                    fondoContinuarPartida.Fading = fondoContinuarPartidaOEmpezarNueva.Fading;
                    fondoResetearPartida.Fading = fondoContinuarPartidaOEmpezarNueva.Fading;
                    if (fondoContinuarPartidaOEmpezarNueva.Fading <= 0)
                    {
                        if (!GestionarVideoHistoria())
                        {
                            // When GestionarVideoHistoria returns false the video has ended or was
                            // skipped.
                            estadoJuegoActual = cEstadoJuego.continuarOIrAMapa;
                        }
                    }
                    break;
                // The world and level menus are updated while the video fades out. Once it is
                // gone, the first world is unlocked and the stored target state is entered.
                case cEstadoJuego.continuarOIrAMapa:
                    dBase.ActualizarFisica= false;
                    dBaseExtendida.inputBloqueadoPorNoJugando = true;
                    GestionarVisualizacionMenuMundo();
                    GestionarManejoMenuNiveles();
                    if (!QuitarVideoHistoria())
                    {
                        DesbloquearAlInicio();
                        GestionarManejoMenuNiveles();
                        estadoJuegoActual = estadoObjetivoDespuesDeVideoHistoria;
                    }
                    break;
                // The black backdrop and prompt fade out at rate 4. Once the backdrop is gone, the
                // back check and world handling run and the state moves to menuNiveles in the same
                // frame.
                case cEstadoJuego.menuMundo:
                    fondoBaseParaVideoHistoria.DecrementarFading(4);
                    fondoContinuarPartidaOEmpezarNueva.Fading = fondoBaseParaVideoHistoria.Fading;
                    fondoContinuarPartida.Fading = fondoBaseParaVideoHistoria.Fading;
                    fondoResetearPartida.Fading = fondoBaseParaVideoHistoria.Fading;


                    dBase.ActualizarFisica = false;
                    DesbloquearAlInicio();
                    dBaseExtendida.inputBloqueadoPorNoJugando = true;
                    GestionarVisualizacionMenuMundo();
                    if (fondoBaseParaVideoHistoria.Fading <= 0)
                    {
                        ComprobarVueltaAPressStartOSalidaDelJuegoEnPhone();
                        GestionarManejoMenuMundo();
                        GestionarManejoMenuNiveles();                        
                        estadoJuegoActual = cEstadoJuego.menuNiveles;
                    }
                    ActualizarMusicaMenu();
                    break;
                // Level menu: the purchase option runs only with the side menu closed, and every
                // world is updated each frame.
                case cEstadoJuego.menuNiveles:
                    dBase.ActualizarFisica = false;
                    dBaseExtendida.inputBloqueadoPorNoJugando = true;
                    ComprobarVueltaAPressStartOSalidaDelJuegoEnPhone();
                    if (!mirandoMenuOpcionesEspeciales)
                    {
                        dBase.Common.GestionarOpcionDeCompra();
                    }
                    GestionarMenuOpcionesEspeciales();
                    GestionarManejoMenuNiveles();
                    for (int i = 0; i < listaMundos.Count; i++)
                    {
                        listaMundos[i].Update();
                    }
                    ActualizarMusicaMenu();
                    break;
                // Side screens keep the pause widgets faded out and the menu music playing.
                case cEstadoJuego.score:
                    GestionarJuegoPausado();
                    ActualizarMusicaMenu();
                    break;
                case cEstadoJuego.logros:
                    GestionarJuegoPausado();
                    ActualizarMusicaMenu();
                    break;
                case cEstadoJuego.opciones:
                    GestionarJuegoPausado();
                    ActualizarMusicaMenu();
                    break;
                case cEstadoJuego.creditos:
                    GestionarJuegoPausado();
                    ActualizarMusicaMenu();
                    break;
                // Play: physics and input on, with the purchase option handled only while
                // unpaused.
                case cEstadoJuego.jugando:
                    dBase.ActualizarFisica = true;
                    dBaseExtendida.inputBloqueadoPorNoJugando = false;
                    if (!juegoPausado)
                    {
                        dBase.Common.GestionarOpcionDeCompra();
                    }
                    GestionarEstadoJugando();                    
                    break;
            }
        }

        /// <summary>
        /// Shows the prompt at full fade when the profile has played and hides it otherwise, then
        /// stops the story video and sets its fade to full.
        /// </summary>
        private void ActivarVideoHistoriaSiEsNecesario()
        {
            if (!dBaseExtendida.EstePerfilYahaJugadoUnaPartida)
            {
                fondoContinuarPartidaOEmpezarNueva.Fading = 0;
                fondoContinuarPartida.Fading = 0;
                fondoResetearPartida.Fading = 0;
            }
            else
            {
                fondoContinuarPartidaOEmpezarNueva.Fading = 1;
                fondoContinuarPartida.Fading = 1;
                fondoResetearPartida.Fading = 1;
            }
            videoHistoria.Stop();
            videoHistoria.Fading = 1;
        }

        /// <summary>
        /// Runs the story video and returns true while it should keep the screen. A fully faded
        /// safe-area background holds it without updating. The first call after
        /// iniciarVideoHistoria stops the menu music, starts playback and sets the 9 s minimum;
        /// after that minimum, OK stops the video.
        /// </summary>
        private bool GestionarVideoHistoria()
        {
            if (dBase.Common.FondoSafeAreaEnPantallaConFadeMaximo)
            {
                return true;
            }
            if (iniciarVideoHistoria)
            {
                iniciarVideoHistoria = false;
                tiempoMinimoEnVideoHistoria.ActualTime = 6f + 3f;
                musicaMenu.Stop();
                videoHistoria.Play();
                
            }
            videoHistoria.Update();
            if (dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK) && tiempoMinimoEnVideoHistoria.GetZero())
            {
                videoHistoria.Stop();
            }
            tiempoMinimoEnVideoHistoria.Update();

            if (videoHistoria.IsPlaying())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fades the video out at rate 2 and returns true while any of it is still visible.
        /// </summary>
        private bool QuitarVideoHistoria()
        {
            videoHistoria.DecrementarFading(2);
            if (videoHistoria.Fading > 0)
            {
                return true;
            }
            else
            {
                return false;
               }
           
        }

        /// <summary>
        /// Used by the side screens: outside play it clears the pause, then fades the pause widgets
        /// out (or in while paused) and the pause button the other way.
        /// </summary>
        private void GestionarJuegoPausado()
        {
            if (estadoJuegoActual != cEstadoJuego.jugando)
            {
                juegoPausado = false;
            }
            if (juegoPausado)
            {
                textoPausa.IncrementarFading(9);
                botonPausa.DecrementarFading(9);
                fondoPausa.IncrementarFading(9);
                botonContinuarPausa.IncrementarFading(9);
                botonBackPausa.IncrementarFading(9);
                botonRestartPausa.IncrementarFading(9);
                botonForzarVictoriaPausa.IncrementarFading(9);
            }
            else
            {
                textoPausa.DecrementarFading(9);
                botonPausa.IncrementarFading(9);
                fondoPausa.DecrementarFading(9);
                botonContinuarPausa.DecrementarFading(9);
                botonBackPausa.DecrementarFading(9);
                botonRestartPausa.DecrementarFading(9);
                botonForzarVictoriaPausa.DecrementarFading(9);
            }
        }

        /// <summary>
        /// Animates the summary clouds and places the summary widgets on them; it also ticks the
        /// unlock-and-save guard every frame.
        /// </summary>
        private void GestionarResumen()
        {
            if(estadoPartidaActual == cEstadoPartida.resumen)
            {
                // During the summary, the first cloud's texture is refreshed with the current
                // language suffix.
                fondoResumenNube1.TextureNameWithManualSufix = "fondoResumenNube1"+cPrefijo.GetSufixSoloIdiomaAuto();
            }
            else
            {
                // Outside the summary the clouds open again by one unit per elapsed millisecond,
                // up to 1024.
                offsetResumen = offsetResumen + (dBase.GameTime.ElapsedGameTime.Milliseconds);
                if (offsetResumen >= 1024)
                {
                    offsetResumen = 1024;
                }
            }
            // While the clouds are not fully open, one is offset by +offsetResumen and the other
            // by -offsetResumen from the screen centre; the widgets follow the same offset.
            if (offsetResumen < 1024)
            {
                fondoResumenNube1.Position2D = new Vector2(512, -384 + offsetResumen);
                fondoResumenNube2.Position2D = new Vector2(512, -384 - offsetResumen);

                if (resumenAutomatico)
                {
                    // In automatic mode the widgets keep their vertical slide but sit about 999000
                    // units right; for example the text x is 512 + 999000 - 192 = 999320.
                    float out_of_range = -999000f;
                    contenedorTextoResumen.Position2D = new Vector2(512-out_of_range-192, -410 + 85 + offsetResumen);
                    botonSiguienteResumen.Position2D = new Vector2(512 - out_of_range - 250, -680 + offsetResumen);
                    botonReiniciarResumen.Position2D = new Vector2(512 - out_of_range, -680 + offsetResumen);
                    botonBackResumen.Position2D = new Vector2(512 - out_of_range + 250, -680 + offsetResumen);

                    TwitterManagerPosition2D = new Vector2(512 - out_of_range + 250, -680) + offsetResumen * Vector2.UnitY;
                }
                else
                {
                    contenedorTextoResumen.Position2D = new Vector2(512 - 192, -410 + 85 + offsetResumen);
                    botonSiguienteResumen.Position2D = new Vector2(512 - 250, -680 + offsetResumen);
                    botonReiniciarResumen.Position2D = new Vector2(512, -680 + offsetResumen);
                    botonBackResumen.Position2D = new Vector2(512  + 250, -680 + offsetResumen);

                    TwitterManagerPosition2D = offsetResumen * Vector2.UnitY;
                }
                
            }

            temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar.Update();
        }
        
        /// <summary>
        /// Runs the current level stage, then updates the help area.
        /// </summary>
        private void GestionarEstadoJugando()
        {
            GestionarMarcadoresFondosYBotonesJugando();
            GestionarMusica();
            switch (estadoPartidaActual)
            {                
                case cEstadoPartida.neutro:
                    GestionarEstadoPartidaNeutro();
                    break;                
                case cEstadoPartida.recorridoCamara:
                    GestionarEstadoPartidaRecorridoCamara();
                    break;
                case cEstadoPartida.mostrarPortalDimensional:
                    GestionarEstadoPartidaMostrarPortalDimensional();
                    break;
                case cEstadoPartida.sacarReyDePortalDimensional:
                    GestionarEstadoPartidaSacarReyDePortalDimensional();
                    break;
                case cEstadoPartida.ocultarPortalDimensional:
                    GestionarEstadoPartidaOcultarPortalDimensional();
                    break;
                case cEstadoPartida.moviendo:
                    GestionarEstadoPartidaMoviendo();
                    break;
                case cEstadoPartida.resumen:
                    GestionarEstadoPartidaResumen();
                    break;
                case cEstadoPartida.reiniciando:
                    GestionarEstadoPartidaReiniciando();
                    break;
                
            }            
            areaTextoAyuda.Update();
        }

        /// <summary>
        /// These lookups index listaMundos and ListaNiveles directly, so an index out of range
        /// throws here.
        /// </summary>
        private cNivelPlugemonGenerico GetNivelConcretoMundoActual(int i)
        {
            return GetMundoActual().ListaNiveles[i];
        }

        private cNivelPlugemonGenerico GetNivelConcretoMundoConcreto(int indMundo, int indNivel)
        {
            return listaMundos[indMundo].ListaNiveles[indNivel];
        }

        private cMundoPlugemonGenerico GetMundoActual()
        {
            return listaMundos[dBaseExtendida.indiceMundoActual];
        }

        private void DesbloquearMundosDesbloqueables()
        {
            for (int i = 0; i < listaMundos.Count; i++)
            {
                if (listaMundos[i].GetBloqueado())
                {
                    if (listaMundos[i].GetMundoDesbloqueable())
                    {
                        listaMundos[i].Desbloquear("DesbloquearMundosDesbloqueables");
                    }
                }
            }
        }

        /// <summary>
        /// Only reruns the world completion checks.
        /// </summary>
        private void ForzarVueltaAMenu(string zona)
        {
            ComprobarMundosParaVerSiHanDeInformarDeQueHanSidoTerminados();
        }

        /// <summary>
        /// For each world: if it is Terminado but NoHaInformadoDeQueHaSidoterminado, the completion
        /// checks run. If it is locked and GetMundoDesbloqueable is true, it is unlocked, and for
        /// indices 1 to 6 the completion checks run first.
        /// </summary>
        private void DesbloquearMundosDesbloqueables(string zona)
        {
            for (int i = 0; i < listaMundos.Count; i++)
            {
                if (listaMundos[i].Terminado && listaMundos[i].NoHaInformadoDeQueHaSidoterminado)
                {
                    ForzarVueltaAMenu("DesbloquearMundosDesbloqueables A");
                }

                if (listaMundos[i].GetBloqueado())
                {
                    if (listaMundos[i].GetMundoDesbloqueable())
                    {
                        if (i > 0 && i <=6)
                        {
                            ForzarVueltaAMenu("DesbloquearMundosDesbloqueables B");
                        }
                        listaMundos[i].Desbloquear("DesbloquearMundosDesbloqueables");
                    }
                }
            }
        }

        private void GestionarMarcadoresFondosYBotonesJugando()
        {
        }
        
        /// <summary>
        /// Score is max(0, 1000 - seconds / 100) plus max(0, 1000 - 10 * restarts). Example: 12.5 s
        /// and 2 restarts give 999.875 + 980 = 1979.875, truncated to 1979. The time part reaches 0
        /// only after 100000 s, the restart part after 100 restarts.
        /// </summary>
        private int GetHighscoreActual()
        {
            float puntosPorTiempo = 1000f-tiempoActual/100f;

            if (puntosPorTiempo <= 0)
            {
                puntosPorTiempo = 0;
            }

            float puntosPorImpactos = 1000-10*numIntentosActual;

            if (puntosPorImpactos <= 0)
            {
                puntosPorImpactos = 0;
            }

            return (int)(puntosPorTiempo+puntosPorImpactos);
        }

        /// <summary>
        /// Stops the menu music and every level track except the current one. That one is stopped
        /// during the summary; otherwise it is played when the delay timer is spent. While it
        /// plays, the delay keeps being reset to dBase.Random.Next(4, 9) seconds, so after the
        /// track ends it starts again once the last such delay runs out.
        /// </summary>
        private void GestionarMusica()
        {
            musicaMenu.Stop();
            for (int j = 0; j < listaMusicasPrincipales.Count; j++)
            {
                if (j != dBaseExtendida.IndiceMusicaNivelActual)
                {
                    listaMusicasPrincipales[j].Stop();
                }
                else
                {
                    if (estadoPartidaActual == cEstadoPartida.resumen)
                    {
                        listaMusicasPrincipales[j].Stop();
                    }
                    else
                    {
                        if (temporizadorAntesDeVolverAReproducirMusicaEnJuego.GetZero())
                        {
                            listaMusicasPrincipales[dBaseExtendida.IndiceMusicaNivelActual].Play();
                        }
                        if (listaMusicasPrincipales[dBaseExtendida.IndiceMusicaNivelActual].IsPlaying)
                        {
                            temporizadorAntesDeVolverAReproducirMusicaEnJuego.ActualTimeSinProteccion = dBase.Random.Next(4, 9);
                        }
                    }
                }
            }            
            temporizadorAntesDeVolverAReproducirMusicaEnJuego.Update();
        }
        /// <summary>
        /// Current level from the current world and level indices. Every frame's level update goes
        /// through here, so both indices have to be valid whenever UpdateEscena runs.
        /// </summary>
        private cNivelPlugemonGenerico GetNivelActual()
        {
            return GetMundoActual().ListaNiveles[dBaseExtendida.indiceNivelActual];
        }
       
        /// <summary>
        /// Plays the finish sound and enters the summary. Records are stored later, when the
        /// summary is left.
        /// </summary>
        private void NuevoNivelAcabado()
        {
            sonidoPantallaAcabada.Play();
            estadoPartidaActual = cEstadoPartida.resumen;
        }

        private int GetNumPlugemonsTotalesDesbloqueados()
        {
            int num = 0;
            for (int i = 0; i < listaMundos.Count; i++)
            {
                if(!listaMundos[i].GetBloqueado())
                {
                    num +=listaMundos[i].GetNumStarsFromUnlockedLevels();
                }
            }
            return num;
        }

        /// <summary>
        /// Marks the current level as finished and sets its records: time in hundredths (12.345 s
        /// gives 1234), freed count and score. It adds the freed count to the running total and
        /// then unlocks any worlds that qualify.
        /// </summary>
        private void GuardarRecordsActualesYDesbloquearMundos(string zona)
        {
            GetNivelActual().AvisarDeQueSeHaAcabadoAlgunaVez();
            GetNivelActual().TimeRecord = (int)(100 * tiempoActual);
            GetNivelActual().PlugemonsRecord = dBaseExtendida.NumPlugemonsLiberadosEsteNivel;
            dBaseExtendida.NumPlugemonCapturadosDesdeElPrincipio += dBaseExtendida.NumPlugemonsLiberadosEsteNivel;
            GetNivelActual().ScoreRecord = GetHighscoreActual();            
            DesbloquearMundosDesbloqueables("GuardarRecordsActualesYDesbloquearMundos");
        }

        /// <summary>
        /// Within the 1.4 s guard, records and unlocks the finished level and moves the indices to
        /// the next level. The new current level is unlocked (or the trial limit applied) and
        /// everything is saved.
        /// </summary>
        private void DesbloquearSiguienteFaseYGuardar(bool haciaMenu)
        {
            if (temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar.GetZero())
            {
                temporizadorAntesDePoderDesbloquearSiguienteFaseYGuardar.ActualTime = 1.4f;
                GuardarRecordsActualesYDesbloquearMundos("DesbloquearSiguienteFaseYGuardar");
                dBaseExtendida.indiceNivelActual++;
                // After the last level of a world, play goes to level 0 of the next world; after
                // the last world holding levels it stays on that world.
                if (dBaseExtendida.indiceNivelActual >= GetMundoActual().ListaNiveles.Count)
                {
                    dBaseExtendida.indiceNivelActual = 0;
                    dBaseExtendida.indiceMundoActual++;
                    if (dBaseExtendida.indiceMundoActual >= cBaseExtendida.NUM_MUNDOS_REALES || GetMundoActual().ListaNiveles.Count == 0)
                    {
                        dBaseExtendida.indiceMundoActual--;
                    }
                }
                else
                {
                    // Staying in the same world also sets the restart timer to 1 s.
                    temporizadorReiniciando.ActualTime = 1f;
                }
                // In trial mode, passing level index 3 puts play back on world 0 at the level just
                // finished, and nothing further is unlocked. Example: finishing level 3 gives
                // index 4, so play returns to world 0, level 3.
                if (dBase.GuideIsTrialNormal && dBaseExtendida.indiceNivelActual > NIVEL_MAXIMO_EN_TRIAL_MODE)
                {
                    dBaseExtendida.indiceMundoActual = 0;
                    dBaseExtendida.indiceNivelActual = indiceNivelAnterior;
                }
                else
                {
                    // Unlocks the level that is now current by setting its Bloqueado to 0.
                    GetMundoActual().ListaNiveles[dBaseExtendida.indiceNivelActual].Bloqueado = 0;
                }

                GuardarADisco("DesbloquearSiguienteFaseYGuardar");
            }
        }

        /// <summary>
        /// Sets the save timer to 0.5 s and writes save games, achievements and scores to disk.
        /// </summary>
        private void GuardarADisco(string zona)
        {
            temporizadorGuardado.ActualTime = 500/1000f;
            SaveSaveGamesInDisk();
            SaveLogrosInDisk();
            SaveScoresInDisk();
        }

        /// <summary>
        /// Fades screens in or out from the outer state. The manager screens show only in their own
        /// state. The purchase button fades in during a timed trial in the level menu or unpaused
        /// play, and the trial notice copies its fade. Menu layers show in menu states, and
        /// everything menu-related fades out during the prompt, video and play.
        /// </summary>
        private void UpdateFades()
        {
            UpdateCreditosManager( estadoJuegoActual == cEstadoJuego.creditos);

            UpdatePosicionScoresManager(estadoJuegoActual == cEstadoJuego.score);

            UpdateListaDescripcionesLogros(estadoJuegoActual == cEstadoJuego.logros);

            UpdateOptionsManager(estadoJuegoActual == cEstadoJuego.opciones);

            if (GameServicesOn)
            {
                if ((estadoJuegoActual == cEstadoJuego.menuNiveles && !mirandoMenuOpcionesEspeciales) ||
                    (estadoJuegoActual == cEstadoJuego.jugando && !juegoPausado))
                {
                    if (dBase.GuideIsTrialModeWithTimer)
                    {
                        dBase.Common.botonPurchase.IncrementarFading(4);
                    }
                    else
                    {
                        dBase.Common.botonPurchase.DecrementarFading(4);
                    }
                }
                else
                {
                    dBase.Common.botonPurchase.DecrementarFading(4);
                }
                fondoLimitacionTrial.Fading = dBase.Common.botonPurchase.Fading;
            }
            else
            {
                fondoLimitacionTrial.Fading = 0;
            }

            if (estadoJuegoActual == cEstadoJuego.loading ||
                estadoJuegoActual == cEstadoJuego.menuMundo||
                estadoJuegoActual == cEstadoJuego.menuNiveles||
                estadoJuegoActual == cEstadoJuego.creditos ||
                estadoJuegoActual == cEstadoJuego.score ||
                estadoJuegoActual == cEstadoJuego.logros ||
                estadoJuegoActual == cEstadoJuego.opciones)
            {
                // Menu clouds fade in and drift 0.01 units per millisecond (0.16 in a 16 ms
                // frame).
                for (int i = 0; i < listaFondosMenuNubes.Count; i++)
                {
                    listaFondosMenuNubes[i].IncrementarFading(1f);
                }
                for (int i = 0; i < listaFondosMenuNubes.Count; i++)
                {
                    listaFondosMenuNubes[i].Position2DX = listaFondosMenuNubes[i].Position2DX + 0.01f * dBase.LastMilliseconds;
                    // A layer reaching x 1536 jumps back by 2048 to -512, behind the other one, so
                    // the two tiles keep covering the screen.
                    if (listaFondosMenuNubes[i].Position2DX >= 1536)
                    {
                        listaFondosMenuNubes[i].Position2DX = listaFondosMenuNubes[i].Position2DX - 2048;
                    }
                }
                // In the world and level menus the level layer fades in and the island layer fades
                // out.
                if (estadoJuegoActual == cEstadoJuego.menuNiveles || estadoJuegoActual == cEstadoJuego.menuMundo)
                {
                    fondoMenuEspecial.IncrementarFading(1f);
                    fondoMenuCielo.DecrementarFading(1f);
                    fondoMenuIslas.DecrementarFading(1f);
                    fondoMenuAgua.DecrementarFading(1f);
                    fondoSeleccionIslaParado.DecrementarFading(1f);
                    fondoSeleccionIslaCambiando.DecrementarFading(1f);
                    fondoMenuNave.DecrementarFading(1f);

                    for (int i = 0; i < listaFondosAguaAnimadaTileada.Count; i++)
                    {
                        listaFondosAguaAnimadaTileada[i].Update(18f);
                        listaFondosAguaAnimadaTileada[i].IncrementarFading(1f);
                    }

                    fondoNivelAmpliado.IncrementarFading(1f);
                    botonBackSeleccionNiveles.IncrementarFading(1f);
                    fondoSeleccionNivelParado.IncrementarFading(1f);
                    fondoSeleccionNivelCambiando.IncrementarFading(1f);
                    for (int i = 0; i < listaMundos.Count; i++)
                    {
                        listaMundos[i].IncrementarFading(1);
                    }
                    for (int i = 0; i < ListaBotonesNiveles.Count; i++)
                    {
                        ListaBotonesNiveles[i].IncrementarFading(1);
                    }
                }
                else
                {
                    // The other menu states (loading, credits, scores, achievements, options) show
                    // the island layer instead.
                    fondoMenuEspecial.DecrementarFading(1f);
                    fondoMenuCielo.IncrementarFading(1f);
                    fondoMenuIslas.IncrementarFading(1f);
                    fondoMenuAgua.IncrementarFading(1f);
                    fondoSeleccionIslaParado.IncrementarFading(1f);
                    fondoSeleccionIslaCambiando.IncrementarFading(1f);
                    fondoMenuNave.IncrementarFading(1f);

                    for (int i = 0; i < listaFondosAguaAnimadaTileada.Count; i++)
                    {
                        listaFondosAguaAnimadaTileada[i].DecrementarFading(1f);
                    }
                    fondoNivelAmpliado.DecrementarFading(1f);
                    botonBackSeleccionNiveles.DecrementarFading(1f);
                    fondoSeleccionNivelParado.DecrementarFading(1f);
                    fondoSeleccionNivelCambiando.DecrementarFading(1f);
                    for (int i = 0; i < listaMundos.Count; i++)
                    {
                        listaMundos[i].DecrementarFading(1);
                    }
                    for (int i = 0; i < ListaBotonesNiveles.Count; i++)
                    {
                        ListaBotonesNiveles[i].DecrementarFading(1);
                    }
                }
            }
            else
            {
                //ocultar Lo de los niveles
                for (int i = 0; i < listaFondosAguaAnimadaTileada.Count; i++)
                {
                    listaFondosAguaAnimadaTileada[i].DecrementarFading(1f);
                }
                fondoNivelAmpliado.DecrementarFading(1f);
                botonBackSeleccionNiveles.DecrementarFading(1f);
                fondoSeleccionNivelParado.DecrementarFading(1f);
                fondoSeleccionNivelCambiando.DecrementarFading(1f);

                //ocultar Lo de menu mundo
                fondoMenuEspecial.DecrementarFading(1f);
                fondoMenuCielo.DecrementarFading(1f);
                fondoMenuIslas.DecrementarFading(1f);
                fondoMenuAgua.DecrementarFading(1f);
                fondoSeleccionIslaParado.DecrementarFading(1f);
                fondoSeleccionIslaCambiando.DecrementarFading(1f);
                fondoMenuNave.DecrementarFading(1f);

                for (int i = 0; i < listaFondosMenuNubes.Count; i++)
                {
                    listaFondosMenuNubes[i].DecrementarFading(1f);
                }

                for (int j = 0; j < ListaBotonesNiveles.Count; j++)
                {
                    ListaBotonesNiveles[j].DecrementarFading(1);
                }

                for (int j = 0; j < listaMundos.Count; j++)
                {
                    listaMundos[j].DecrementarFading(1);
                }
            }
        }

        /// <summary>
        /// Updates the world-menu visuals: side-menu slide, sky rotation, the island selector's
        /// flight, the ship picture, and every world. It then resets the level index to 0, so
        /// entering a world starts at level 0.
        /// </summary>
        private void GestionarVisualizacionMenuMundo()
        {
            GestionarMenuOpcionesEspeciales();

            fondoMenuCielo.Rotation2D += 0.0001f * dBase.LastMilliseconds;
            fondoMenuCielo.Position2D = new Vector2(512, -384);
            fondoMenuIslas.Position2D = new Vector2(512, -384);
            fondoMenuAgua.Position2D = new Vector2(512, -384);
            bool haceFalta = false;
            // Only real worlds move the island selector; side-menu indices leave it where it is.
            if (dBaseExtendida.indiceMundoActual < cBaseExtendida.NUM_MUNDOS_REALES)
            {
                if (posicionObjetivoFondoSeleccionIsla != GetMundoActual().PosicionBoton)
                {
                    posicionObjetivoFondoSeleccionIsla = GetMundoActual().PosicionBoton;
                    // Flights arc through a midpoint raised 200 units. From (100, -300) to (500,
                    // -300) the midpoint is (300, -100).
                    Vector2 pointIntermedio = 0.5f * (fondoSeleccionIslaParado.Position2D + posicionObjetivoFondoSeleccionIsla)+200*Vector2.UnitY;
                    splineVueloFondoSeleccionIsla.Clear();
                    splineVueloFondoSeleccionIsla.AddPoint2D(fondoSeleccionIslaParado.Position2D, false);
                    splineVueloFondoSeleccionIsla.AddPoint2D(pointIntermedio, false);
                    splineVueloFondoSeleccionIsla.AddPoint2D(posicionObjetivoFondoSeleccionIsla, true);
                    splineVueloFondoSeleccionIsla.Restart();
                }
                haceFalta = true;
            }

            splineVueloFondoSeleccionIsla.UpdateUntilEnd(6);

            // The standing sprite shows once the flight has ended, the flying sprite while it
            // lasts.
            if (splineVueloFondoSeleccionIsla.EndState)
            {
                fondoSeleccionIslaParado.MaxFading = 1;
                fondoSeleccionIslaCambiando.MaxFading = 0;
            }
            else
            {
                fondoSeleccionIslaParado.MaxFading = 0;
                fondoSeleccionIslaCambiando.MaxFading = 1;
            }
            if (haceFalta)
            {
                fondoSeleccionIslaParado.Fading = 1;
                fondoSeleccionIslaCambiando.Fading = 1;
            }

            // Both sprites face the direction of travel: they are mirrored when the path point
            // lies to the right of the current position.
            if (fondoSeleccionIslaParado.Position2D != splineVueloFondoSeleccionIsla.GetActualPoint2D())
            {
                float resta = fondoSeleccionIslaParado.Position2D.X - splineVueloFondoSeleccionIsla.GetActualPoint2D().X;
                fondoSeleccionIslaParado.Mirror = resta < 0;
                fondoSeleccionIslaCambiando.Mirror = resta < 0;
                fondoSeleccionIslaParado.Position2D = splineVueloFondoSeleccionIsla.GetActualPoint2D();
                fondoSeleccionIslaCambiando.Position2D = splineVueloFondoSeleccionIsla.GetActualPoint2D();
            }

            // uLimite is the last world in the unbroken run of unlocked worlds from index 0, and
            // setting i to 999999 ends the loop at the first locked one. With worlds 0 to 2
            // unlocked and world 3 locked, the ship texture is fondoMenuNave_3.
            int uLimite = 0;
            for (int i = 0; i < cBaseExtendida.NUM_MUNDOS_REALES; i++)
            {
                if (!listaMundos[i].GetBloqueado())
                {
                    uLimite = i;
                }
                else
                {
                    i = 999999;
                }
            }
            fondoMenuNave.TextureName = "fondoMenuNave_" + (uLimite + 1);
            fondoMenuNave.Position2D = new Vector2(512, -384);

            for (int i = 0; i < listaMundos.Count; i++)
            {
                listaMundos[i].Update();
            }
            dBaseExtendida.indiceNivelActual = 0;
        }
       
       
        private Vector2 GetPositionBotonNivelEnMundoActualPorIndiceDeNivel(int i)
        {
            return GetMundoActual().GetPositionBotonNivelPorIndiceDeNivel(i);
        }

        private int GetNumeroTotalPlugemonsPorIndiceDeNivel(int i)
        {
            return GetMundoActual().GetNumeroTotalPlugemonsPorIndiceDeNivel(i);
        }

        private int GetNumeroPlugemonsQueQuedanPorLiberarNivelEnMundoActualPorIndiceDeNivel(int i)
        {
            return GetMundoActual().GetNumeroPlugemonsQueQuedanPorLiberarNivelPorIndiceDeNivel(i);
        }

        private cNivelPlugemonGenerico.cTipoEstado GetEstadoNivelEnMundoActualPorIndiceDeNivel(int i)
        {
            return GetMundoActual().GetEstadoNivelPorIndiceDeNivel(i);
        }

        /// <summary>
        /// Runs the side menu. When open, it slides in at 10 units per millisecond to 512; once
        /// there, left and right move the selection and a fresh OK or Start opens the chosen
        /// screen. When closed, a fresh LeftShoulder opens it and it slides back to -1024. Each
        /// call dims entries 8 to 11 and positions them on the slide.
        /// </summary>
        private void GestionarMenuOpcionesEspeciales()
        {
            if (mirandoMenuOpcionesEspeciales)
            {
                if (dBase.Input.GetButtonPressedAS(cPad.Select) && !dBase.Input.GetButtonPressedLS(cPad.Select))
                {
                    mirandoMenuOpcionesEspeciales = false;
                }
                // Navigation and confirmation are read only once the slide has reached 512; the X
                // <= 512 test keeps that branch running at the end position.
                if (offsetMenuOpcionesEspeciales.X <= 512)
                {
                    offsetMenuOpcionesEspeciales.X += 10 * dBase.LastMilliseconds;
                    if (offsetMenuOpcionesEspeciales.X >= 512)
                    {
                        offsetMenuOpcionesEspeciales.X = 512;
                        if (dBase.Input.GetButtonPressedAS(cPad.DPadLeft) && !dBase.Input.GetButtonPressedLS(cPad.DPadLeft))
                        {
                            indiceOpcionEspecialSeleccionada--;
                        }
                        if (dBase.Input.GetButtonPressedAS(cPad.DPadRight) && !dBase.Input.GetButtonPressedLS(cPad.DPadRight))
                        {
                            indiceOpcionEspecialSeleccionada++;
                        }
                        // Selection wraps: below 0 goes to 3 and above 3 goes to 0.
                        if (indiceOpcionEspecialSeleccionada < 0)
                        {
                            indiceOpcionEspecialSeleccionada = 3;
                        }
                        if (indiceOpcionEspecialSeleccionada > 3)
                        {
                            indiceOpcionEspecialSeleccionada = 0;
                        }

                        if ((dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK) && !dBase.Input.GetButtonPressedLS(cPad.botonEstandarOK)) ||
                            (dBase.Input.GetButtonPressedAS(cPad.Start) && !dBase.Input.GetButtonPressedLS(cPad.Start)))
                        {
                            // 0 opens credits, 1 options, 2 achievements, 3 scores.
                            if (indiceOpcionEspecialSeleccionada == 0)
                            {
                                estadoJuegoActual = cEstadoJuego.creditos;
                            }
                            else if(indiceOpcionEspecialSeleccionada == 1)
                            {
                                estadoJuegoActual = cEstadoJuego.opciones;
                            }
                            else estadoJuegoActual = indiceOpcionEspecialSeleccionada == 2 ? cEstadoJuego.logros : cEstadoJuego.score;
                        }
                    }
                }
                // Special-menu entries 8 to 11 show at 0.4 and the selected one at full opacity.
                listaMundos[8].MaxFading = 0.4f;
                listaMundos[9].MaxFading = 0.4f;
                listaMundos[10].MaxFading = 0.4f;
                listaMundos[11].MaxFading = 0.4f;

                // Selection 0 lights world 10, 1 lights world 11, and 2 and 3 light worlds 8 and 9
                // through 6 + selection. The positions below stack these four top to bottom as 10,
                // 11, 8, 9, matching selections 0 to 3.
                if (indiceOpcionEspecialSeleccionada == 0)
                {
                    listaMundos[10].MaxFading = 1f;
                }
                else if (indiceOpcionEspecialSeleccionada == 1)
                {
                    listaMundos[11].MaxFading = 1;
                }
                else listaMundos[6 + indiceOpcionEspecialSeleccionada].MaxFading = 1;
            }
            else
            {
                // Closing resets the selection, so the menu reopens on credits.
                indiceOpcionEspecialSeleccionada = 0;
                if (dBase.Input.GetButtonPressedAS(cPad.LeftShoulder) && !dBase.Input.GetButtonPressedLS(cPad.LeftShoulder))
                {
                    mirandoMenuOpcionesEspeciales = true;
                }
                if (offsetMenuOpcionesEspeciales.X >= -1024)
                {
                    offsetMenuOpcionesEspeciales.X -= 10 * dBase.LastMilliseconds;
                    if (offsetMenuOpcionesEspeciales.X <= -1024)
                    {
                        offsetMenuOpcionesEspeciales.X = -1024;
                    }
                }
            }

            fondoMenuEspecial.Position2DX = offsetMenuOpcionesEspeciales.X;
            listaMundos[8].PosicionBoton = offsetMenuOpcionesEspeciales + new Vector2(-250, -480);
            listaMundos[9].PosicionBoton = offsetMenuOpcionesEspeciales + new Vector2(-250, -630);
            listaMundos[10].PosicionBoton = offsetMenuOpcionesEspeciales + new Vector2(-250, -180);
            listaMundos[11].PosicionBoton = offsetMenuOpcionesEspeciales + new Vector2(-250, -330);

            // The profile manager is placed at cFondo.POSICIONATOMARPORCULO2D on every call.
            SetProfileManagerPosition(cFondo.POSICIONATOMARPORCULO2D);
        }
        
        /// <summary>
        /// Runs the level menu while the side menu is closed. Buttons are placed and updated from
        /// the current world's data. Input is read once the back button is fully visible and the
        /// level-change cooldown is spent. The selector walks to the selected button, and its
        /// sprites switch between walking and standing.
        /// </summary>
        private void GestionarManejoMenuNiveles()
        {
            if(!mirandoMenuOpcionesEspeciales)
            {
                for (int i = 0; i < ListaBotonesNiveles.Count; i++)
                {
                    ListaBotonesNiveles[i].Position2D = GetPositionBotonNivelEnMundoActualPorIndiceDeNivel(i);
                    ListaBotonesNiveles[i].Update(GetNumeroPlugemonsQueQuedanPorLiberarNivelEnMundoActualPorIndiceDeNivel(i), GetNumeroTotalPlugemonsPorIndiceDeNivel(i), GetEstadoNivelEnMundoActualPorIndiceDeNivel(i));
                }

                if (botonBackSeleccionNiveles.Fading >= 1)
                {
                    if (temporizadorEntreCambioDeNivel.GetZero())
                    {
                        int ind = dBaseExtendida.indiceNivelActual;
                        // Back returns to the world menu; level moves and starts are read only
                        // once the selector has finished walking.
                        if (botonBackSeleccionNiveles.GetPressed())
                        {
                            dBase.Input.Reset(0.250f, 0.300f);
                            estadoJuegoActual = cEstadoJuego.menuMundo;
                        }
                        else if (splineVueloFondoSeleccionNivel.EndState)
                        {
                            // OK or Start, tested as held rather than as a fresh press, starts the
                            // selected level if it is unlocked, via ResetMapa in fresh-entry mode.
                            if (dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK) || dBase.Input.GetButtonPressedAS(cPad.Start))
                            {
                                if (!GetNivelActual().GetBloqueado())
                                {
                                    ResetMapa(false,"GestionarManejoMenuNiveles");
                                    estadoJuegoActual = cEstadoJuego.jugando;
                                }
                            }
                            else if (dBase.Input.GetButtonPressedAS(cPad.LeftThumbstickRight) || dBase.Input.GetButtonPressedAS(cPad.RightTrigger))
                            {
                                temporizadorEntreCambioDeNivel.ActualTime = tiempoEntreCambioDeNivel;
                                dBaseExtendida.indiceNivelActual++;
                            }
                            else if (dBase.Input.GetButtonPressedAS(cPad.LeftThumbstickLeft) || dBase.Input.GetButtonPressedAS(cPad.LeftTrigger))
                            {
                                temporizadorEntreCambioDeNivel.ActualTime = tiempoEntreCambioDeNivel;
                                dBaseExtendida.indiceNivelActual--;
                            }
                        }
                        // maximo is the index just before the first locked level, or 8 when none
                        // of the world's levels is locked. With levels 0 to 4 unlocked and 5
                        // locked, maximo is 4. If level 0 is locked, maximo is -1, and the lower
                        // clamp after the upper one brings the index back to 0.
                        int maximo = 8;
                        for (int i = 0; i < GetMundoActual().ListaNiveles.Count; i++)
                        {
                            if (GetNivelConcretoMundoActual(i).GetBloqueado())
                            {
                                maximo = i - 1;
                                i = 999999;
                            }
                        }
                        // Trial mode caps the range at NIVEL_MAXIMO_EN_TRIAL_MODE.
                        if (dBaseExtendida.GuideIsTrialNormal && maximo >= NIVEL_MAXIMO_EN_TRIAL_MODE)
                        {
                            maximo = NIVEL_MAXIMO_EN_TRIAL_MODE;
                        }
                        if (dBaseExtendida.indiceNivelActual > maximo)
                        {
                            dBaseExtendida.indiceNivelActual = maximo;
                        }
                        if (dBaseExtendida.indiceNivelActual < 0)
                        {
                            dBaseExtendida.indiceNivelActual = 0;
                        }
                        // The level-change sound plays only when the clamped index actually
                        // changed.
                        if (ind != dBaseExtendida.indiceNivelActual)
                        {
                            sonidoCambioDeNivel.Play();
                        }
                    }
                    temporizadorEntreCambioDeNivel.Update();
                }
                // Both selector sprites are forced to full fade while the level menu is the state;
                // MaxFading then picks which one is visible.
                if (estadoJuegoActual == cEstadoJuego.menuNiveles)
                {
                    fondoSeleccionNivelParado.Fading = 1;
                    fondoSeleccionNivelCambiando.Fading = 1;
                }

                // A new target starts a straight two-point walk from the selector's current
                // position.
                if (posicionObjetivoFondoSeleccionNivel != GetPositionBotonNivelEnMundoActualPorIndiceDeNivel(dBaseExtendida.indiceNivelActual))
                {
                    posicionObjetivoFondoSeleccionNivel = GetPositionBotonNivelEnMundoActualPorIndiceDeNivel(dBaseExtendida.indiceNivelActual);
                    splineVueloFondoSeleccionNivel.Clear();
                    splineVueloFondoSeleccionNivel.AddPoint2D(fondoSeleccionNivelCambiando.Position2D, false);
                    splineVueloFondoSeleccionNivel.AddPoint2D(posicionObjetivoFondoSeleccionNivel, true);
                    splineVueloFondoSeleccionNivel.Restart();
                    fondoSeleccionNivelParado.Fading = 1;
                    fondoSeleccionNivelCambiando.Fading = 1;
                }
                if (estadoJuegoActual == cEstadoJuego.menuNiveles)
                {
                    splineVueloFondoSeleccionNivel.UpdateUntilEnd(4f);
                }


                // Only the visible sprite's animation advances.
                if (splineVueloFondoSeleccionNivel.EndState)
                {
                    fondoSeleccionNivelParado.Update(24f);
                    fondoSeleccionNivelParado.MaxFading = 1;
                    fondoSeleccionNivelCambiando.MaxFading = 0;
                }
                else
                {
                    fondoSeleccionNivelCambiando.Update(24f);
                    fondoSeleccionNivelParado.MaxFading = 0;
                    fondoSeleccionNivelCambiando.MaxFading = 1;
                }

                // Mirroring follows the walking direction, as with the island selector.
                if (fondoSeleccionNivelCambiando.Position2D != splineVueloFondoSeleccionNivel.GetActualPoint2D())
                {
                    float resta = fondoSeleccionNivelCambiando.Position2D.X - splineVueloFondoSeleccionNivel.GetActualPoint2D().X;
                    fondoSeleccionNivelCambiando.Mirror = resta < 0;
                    fondoSeleccionNivelParado.Mirror = resta < 0;
                    fondoSeleccionNivelCambiando.Position2D = splineVueloFondoSeleccionNivel.GetActualPoint2D();
                    fondoSeleccionNivelParado.Position2D = splineVueloFondoSeleccionNivel.GetActualPoint2D();
                }
            }
        }

        /// <summary>
        /// Places the level selector on level 0 at once. Its path is set to that point and forced
        /// to its end, so no walk plays.
        /// </summary>
        private void PosicionarPersonajeEnPrimerNivelEnSeleccionNiveles()
        {
            posicionObjetivoFondoSeleccionNivel = GetPositionBotonNivelEnMundoActualPorIndiceDeNivel(0);
            fondoSeleccionNivelCambiando.Position2D = posicionObjetivoFondoSeleccionNivel;
            fondoSeleccionNivelParado.Position2D = posicionObjetivoFondoSeleccionNivel;
            splineVueloFondoSeleccionNivel.Clear();
            splineVueloFondoSeleccionNivel.AddPoint2D(posicionObjetivoFondoSeleccionNivel, false);
            splineVueloFondoSeleccionNivel.AddPoint2D(posicionObjetivoFondoSeleccionNivel, true);
            splineVueloFondoSeleccionNivel.Restart();
            splineVueloFondoSeleccionNivel.ForceEnd();
        }

        /// <summary>
        /// Validates the current world index while the side menu is closed and the island layer is
        /// fully faded in. Once fondoPressStart has faded and ProfileManagerActivado is false, it
        /// sends indices 8 to 11 to their screens and any other index to the level menu. The water
        /// and selector animations advance on every call.
        /// </summary>
        private void GestionarManejoMenuMundo()
        {
            if (!mirandoMenuOpcionesEspeciales)
            {
                if (fondoMenuIslas.Fading >= 1)
                {
                    int indAnteriorMundoActual = dBase.indiceMundoActual;
                    // An index below 0 wraps to 5, and one at or past NUM_MUNDOS_REALES wraps to
                    // 0.
                    if (dBase.indiceMundoActual < 0)
                    {
                        dBase.indiceMundoActual = 5;
                    }
                    else
                    {
                        if (dBase.indiceMundoActual >= cBaseExtendida.NUM_MUNDOS_REALES)
                        {
                            dBase.indiceMundoActual = 0;
                        }
                    }
                    // A locked world cannot be current; the index returns to its previous value.
                    if (GetMundoActual().GetBloqueado())
                    {
                        dBase.indiceMundoActual = indAnteriorMundoActual;
                    }

                    if (dBase.indiceMundoActual != indAnteriorMundoActual)
                    {
                        sonidoCambioDeMundo.Play();
                    }
                    fondoNivelAmpliado.TextureNameWithManualSufix = "fondoNivelAmpliado_" + (dBase.indiceMundoActual + 1);

                    if (dBase.Common.fondoPressStart.Fading <= 0 && !ProfileManagerActivado)
                    {
                        // A 0.5 s level-change cooldown keeps the press that left this menu from
                        // also moving the level selection.
                        temporizadorEntreCambioDeNivel.ActualTime = 0.5f;

                        // World indices 8, 9, 10 and 11 select achievements, scores, credits and
                        // options; any other index opens the level menu with the selector on level
                        // 0 and the buttons reset.
                        if (dBaseExtendida.indiceMundoActual == 8)
                        {
                            estadoJuegoActual = cEstadoJuego.logros;
                        }
                        else if (dBaseExtendida.indiceMundoActual == 9)
                        {
                            estadoJuegoActual = cEstadoJuego.score;
                        }
                        else if (dBaseExtendida.indiceMundoActual == 10)
                        {
                            estadoJuegoActual = cEstadoJuego.creditos;
                        }
                        else if (dBaseExtendida.indiceMundoActual == 11)
                        {
                            estadoJuegoActual = cEstadoJuego.opciones;
                        }
                        else
                        {
                            dBase.Input.Reset(0.250f, 0.300f);
                            PosicionarPersonajeEnPrimerNivelEnSeleccionNiveles();
                            for (int i = 0; i < ListaBotonesNiveles.Count; i++)
                            {
                                ListaBotonesNiveles[i].Reset();
                            }
                            estadoJuegoActual = cEstadoJuego.menuNiveles;
                        }                      
                    }
                }
            }
            fondoMenuAgua.Update(9);
            fondoSeleccionIslaParado.Update(18);
            fondoSeleccionIslaCambiando.Update(18);
        }

        /// <summary>
        /// Plays the menu music and stops every level track; the menu states call this every frame.
        /// </summary>
        private void ActualizarMusicaMenu()
        {
            musicaMenu.Play();
            for (int j = 0; j < listaMusicasPrincipales.Count; j++)
            {
                listaMusicasPrincipales[j].Stop();
            }
        }


        //------DIBUJADO DE FONDO
        private void DrawResumen()
        {
            if (offsetResumen < 1024)
            {
                fondoResumenNube2.Draw();
                fondoResumenNube1.Draw();

                contenedorTextoResumen.Draw();
                botonSiguienteResumen.Draw();
                botonBackResumen.Draw();
                botonReiniciarResumen.Draw();

                DrawTwitterManager();
            }
        }

        /// <summary>
        /// Draws the island layer when either menu layer has any fade, then the level layer, then
        /// the clouds on top, then the purchase widgets. Everything is drawn in painter's order.
        /// </summary>
        private void DrawMenu()
        {
            if (fondoMenuIslas.Fading > 0 || fondoNivelAmpliado.Fading > 0)
            {
                fondoMenuCielo.Draw();
                fondoMenuIslas.Draw();
                fondoMenuAgua.Draw();
                fondoMenuNave.Draw();
                for (int i = 0; i < cBaseExtendida.NUM_MUNDOS_REALES; i++)
                {
                    listaMundos[i].DrawFondoEscenario();
                }
                
                fondoSeleccionIslaParado.Draw();
                fondoSeleccionIslaCambiando.Draw();
            }
                if (fondoNivelAmpliado.Fading > 0 || fondoMenuIslas.Fading>0)
                {
                    for (int i = 0; i < listaFondosAguaAnimadaTileada.Count; i++)
                    {
                        listaFondosAguaAnimadaTileada[i].Draw();
                    }
                    
                    fondoNivelAmpliado.Draw();

                    for (int i = 0; i < ListaBotonesNiveles.Count; i++)
                    {
                        ListaBotonesNiveles[i].Draw();
                    }

                    // Button summary areas are drawn in a second pass so they lie over every
                    // button.
                    for (int i = 0; i < ListaBotonesNiveles.Count; i++)
                    {
                        ListaBotonesNiveles[i].DrawAreaResumen();
                    }

                    fondoSeleccionNivelParado.Draw();
                    fondoSeleccionNivelCambiando.Draw();

                    // The side menu and its entries, worlds 8 to 11, are drawn over the level
                    // layer.
                    fondoMenuEspecial.Draw();
                    listaMundos[8].DrawFondoEscenario();
                    listaMundos[9].DrawFondoEscenario();
                    listaMundos[10].DrawFondoEscenario();
                    listaMundos[11].DrawFondoEscenario();

                    DrawManagers();
                }
                
            if(fondoMenuIslas.Fading > 0 || fondoNivelAmpliado.Fading > 0)
            {
                for (int i = 0; i < listaFondosMenuNubes.Count; i++)
                {
                    listaFondosMenuNubes[i].Draw();
                }
            }
            if (fondoMenuIslas.Fading > 0 || fondoNivelAmpliado.Fading > 0)
            {
                if (GameServicesOn) { dBase.Common.botonPurchase.Draw(); }
                if (GameServicesOn) { dBase.Common.fondoEresUnGuest.Draw(); }
            }
        }

        /// <summary>
        /// Continue: loads the save games, cancels and hides the story video and backdrop, and goes
        /// to the world menu.
        /// </summary>
        private void ContinuarUltimaPartida()
        {
            LoadSaveGamesFromDisk();
            iniciarVideoHistoria = false;
            videoHistoria.Fading = 0;
            fondoBaseParaVideoHistoria.Fading = 0;
            estadoJuegoActual = cEstadoJuego.menuMundo;

            dBase.Input.Reset(0.25f, 0.3f);

            fondoIniciando.TextureName = "fondoIniciandoUnaVezCargado";
        }

        /// <summary>
        /// New game: resets progress, saves it and reads it back, so memory holds what is on disk.
        /// It marks the profile as played and makes play the state after the video. The current
        /// level is prepared with ResetMapa, and the story video is started.
        /// </summary>
        private void ResetearOEmpezarNuevaPartida()
        {
            fondoIniciando.TextureName = "fondoIniciandoUnaVezCargado";            
            ResetAllSaveGameData();            
            SaveSaveGamesInDisk();
            LoadSaveGamesFromDisk();
            dBaseExtendida.EstePerfilYahaJugadoUnaPartida = true;
            estadoObjetivoDespuesDeVideoHistoria = cEstadoJuego.jugando;

            ResetMapa(false, "videoHistoria");
            estadoJuegoActual = cEstadoJuego.videoHistoria;
            iniciarVideoHistoria = true;
            dBase.Input.Reset(0.25f, 0.3f);
        }

        /// <summary>
        /// Outer states in the order a session usually passes through them, from loading to play;
        /// score, creditos, logros and opciones are the side screens.
        /// </summary>
        private enum cEstadoJuego
        {
            loading,
            preguntarSiSeQuiereContinuarOEmpezarNuevaPartida,
            videoHistoria,
            continuarOIrAMapa,
            menuMundo,
            menuNiveles,
            score,
            creditos,
            logros,
            opciones,
            jugando
        }

        /// <summary>
        /// Level stages; the first six run in the order listed, reiniciando loops back to neutro,
        /// and resumen ends a level.
        /// </summary>
        private enum cEstadoPartida
        {
            neutro,
            recorridoCamara,
            mostrarPortalDimensional,
            sacarReyDePortalDimensional,
            ocultarPortalDimensional,
            moviendo,
            reiniciando,
            resumen
        }
    }
}
