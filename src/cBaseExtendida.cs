/*
 * Adds game state and behaviour on top of cBase: world and level lists, the active characters and
 * enemies, a wind curve, vegetation sway, looped sounds driven by distance, wrappers for the 2D
 * lighting and wind helpers, per-world level textures and a staged startup texture preload. The
 * constructor fixes the frame rate and save-file names, builds a flat wind spline, creates three
 * vegetation oscillation types and eight sounds. UpdateExtended then runs once per frame: it
 * refreshes the parallax offsets, advances vegetation and the wind spline, plays the
 * distance-driven sounds and ticks the camera transition timer. The public Relacion... distance
 * fields are shared state, written by other code between updates and read then zeroed each frame
 * by GestionarSonidosEstaticosJuego. PreloadAllTexturesInDictionaryManual must be called
 * repeatedly until it returns true, and it loads one group of textures per qualifying call.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheetRuntime;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Extends cBase, and this instance is passed as the owner to the timers, splines, sounds and
    /// vegetation oscillators it creates.
    /// </summary>
    public class cBaseExtendida : cBase
    {
        /// <summary>
        /// LoadParte_1 uses this value as the loop bound for the enlarged level images and the ship
        /// images, so six of each are loaded.
        /// </summary>
        public const int NUM_MUNDOS_REALES = 6;
        public const int NUM_MUNDOS = 12;
        public const int NUM_NIVELES_POR_MUNDO = 9;

        public List<cNivelPlugemonGenerico> ListaNivelesTotal = new List<cNivelPlugemonGenerico>();
        /// <summary>
        /// GetNumPlugemonsTotalesDeTodosLosMundosAnterioresAEste indexes this list by position, so
        /// world order here decides the totals it returns.
        /// </summary>
        public List<cMundoPlugemonGenerico> ListaMundosTotal = new List<cMundoPlugemonGenerico>();
        /// <summary>
        /// Characters currently in play. Every position query, kill, launch and bounds check below
        /// walks this list in insertion order, and indicePersonajeSeleccionado indexes into it.
        /// </summary>
        public List<cPersonajeConCola> ListaPersonajesActivados = new List<cPersonajeConCola>();
        public List<cEnemigo> ListaEnemigosActivados = new List<cEnemigo>();
        public List<cItemParaRecoger> ListaItemsParaRecogerActivadosExterior = new List<cItemParaRecoger>();
        public List<cItemParaRecoger> ListaItemsParaRecogerActivadosCaverna = new List<cItemParaRecoger>();
        public List<cPuntoGanado> ListaPuntosGanados = new List<cPuntoGanado>();

        public int indiceNivelActual;
        /// <summary>
        /// Index into ListaPersonajesActivados of the selected character. The wrap in
        /// IncrementarIndicePersonajes, the clamp in UpdateExtended and the reset in
        /// LimpiarListaPersonajes keep it in range.
        /// </summary>
        private int indicePersonajeSeleccionado;
        public bool inputBloqueadoPorNoJugando = true;
        public bool editorMode = true;
        /// <summary>
        /// Plain field that starts at 100. It is separate from the FuerzaViento property, which
        /// reads the wind spline, so setting one does not change the other.
        /// </summary>
        public float fuerzaViento = 100;
        /// <summary>
        /// Created in the constructor with this instance as owner and updated once per
        /// UpdateExtended.
        /// </summary>
        public cTimer temporizadorTransicionSuaveDeCamaraActivada;
        /// <summary>
        /// Amount passed to splineFuerzaViento.Update every frame. It starts at 0.025, and
        /// SerFuerzaVientoLimitsAleat redraws it in the range [0.005, 0.025).
        /// </summary>
        private float velocidadActualizacionSplineFuerzaViento = 0.025f;
        public bool EstamosSobreHielo = false;

        /// <summary>
        /// Time of day read once in the constructor, as a TimeSpan since midnight.
        /// </summary>
        public System.TimeSpan loadTime;

        /// <summary>
        /// Both friction factors start at 1.
        /// </summary>
        public float FriccionActualEnSuelo = 1;
        public float FriccionActualEnAire = 1;
        /// <summary>
        /// Both helpers stay null until they are assigned through their properties. Every wrapper
        /// below checks for null and does nothing while the helper is unset.
        /// </summary>
        private cManejadorIluminacion2D manejadorIluminacion2D;
        private cManejadorViento manejadorViento;
        /// <summary>
        /// Wind curve. FuerzaViento returns the X of its current point, so X is the only component
        /// set in the points added to it.
        /// </summary>
        public cSpline splineFuerzaViento;

        public Vector3 OffsetEspecialCamara = Vector3.Zero;

        /// <summary>
        /// Separate XNA ContentManager for per-world level textures, so LoadTexturasNivel can
        /// unload one world's assets as a group without releasing what Game.Content holds.
        /// </summary>
        ContentManager contentNiveles;

        public bool AlgunaHistoriaActivada;
        public bool AlgunaAyudaActivada;
        public int UltimoIndiceAyudaActivada;
        public bool RecorridoCamera = true;
        public bool NivelActualEsUnaCaverna;
        public int IndiceMusicaNivelActual;
        public int PuntosObtenidosEstaFase;
        public int NumPlugemonsLiberadosEsteNivel;
        public cNivelPlugemonGenerico NivelActual;
        public int NumPlugemonCapturadosDesdeElPrincipio;
        public bool EstePerfilYahaJugadoUnaPartida;

        /// <summary>
        /// Both vectors start at (0, 180).
        /// </summary>
        public Vector2 POSICION_POR_DEFECTO_PARA_SALIDA_DE_REY = 180 * Vector2.UnitY;
        public Vector2 PosicionPortalSalidaParaRey = 180 * Vector2.UnitY;

        /// <summary>
        /// Parallax offsets, recomputed in every UpdateExtended from the drawing camera's LookAt.
        /// The factors are given there.
        /// </summary>
        public Vector2 offsetScroll1 = Vector2.Zero;
        public Vector2 offsetScroll2 = Vector2.Zero;
        public Vector2 offsetScroll3 = Vector2.Zero;
        public Vector2 offsetScroll4 = Vector2.Zero;
        public Vector2 offsetScroll5 = Vector2.Zero;

        public List<cPlano3DPhy> ListaMurosFisicosDelNivel = new List<cPlano3DPhy>();
        public List<cPersonajeConCola> ListaPersonajes = new List<cPersonajeConCola>();
        public List<cCheckpoint> ListaCheckpointsRegistrados = new List<cCheckpoint>();
        /// <summary>
        /// Holds three oscillation types, created with indices 0, 1 and 2 by
        /// LoadSplinesOscilacionVegetacion. The tipo argument of the getters below is a position in
        /// this list.
        /// </summary>
        private List<cTipoOscilacionesVegetacion> listaOscilacionesVegetacion = new List<cTipoOscilacionesVegetacion>();

        /// <summary>
        /// Passes a content prefix string and false to cBase, then sets up content, save names,
        /// timing, wind, vegetation and sounds. The vegetation and sound calls come last, and
        /// UpdateExtended uses both, so no update may run before construction finishes.
        /// </summary>
        public cBaseExtendida(Game game, cSubGamePlantilla subGame, GraphicsDeviceManager GraphicsDeviceManager) :
            base (game, subGame, "Plugemon/", false, GraphicsDeviceManager)
        {
            // The second argument of this ContentManager constructor is its root directory. The
            // next line replaces it, so level textures are resolved under "Content".
            contentNiveles = new ContentManager(base.Game.Services, "SecondContent");
            contentNiveles.RootDirectory = "Content";

            AutoDibujadoFondoInsertarGamepad = false;
            VibracionActivadaBotones = true;
            TextoDebugExterno.Fading = 1;

            // Suffix appended to the storage container name and to every save, achievements, score
            // and settings file name, so changing it makes the game read and write a different set
            // of files.
            string idCountry = "00180";
            FilesContainer = "PlugemonContainer_" + idCountry;
            SaveGameFileNameBase = "Plugemon_" + idCountry;
            LogrosFileNameBase = "Plugemon_Logros_" + idCountry;
            ScoresFileNameBase = "Plugemon_Score_" + idCountry;
            LastSavedSettingsFileName = "PlugemonSettingsFile_" + idCountry + ".savegame";

            // Frame period: tt = 30 / 40 = 0.75, applied to 333333 ticks, which is one thirtieth
            // of a second since a TimeSpan tick is 100 ns. That gives (long)249999.75 = 249999
            // ticks, about 25 ms, so the fixed-step loop targets roughly 40 updates per second.
            float delaySoundVibration = 40;
            float ttReal = 30;
            float tt = ttReal / delaySoundVibration;
            // With a fixed time step XNA calls Update at TargetElapsedTime intervals. Per-frame
            // steps such as the wind spline advance by a constant amount per call, not by measured
            // elapsed time.
            game.IsFixedTimeStep = true;
            game.TargetElapsedTime = System.TimeSpan.FromTicks((long)(tt * 333333.0f));
            AlturaLogrosEnPantalla = -60;
            temporizadorTransicionSuaveDeCamaraActivada = new cTimer(this);
            loadTime = System.DateTime.Now.TimeOfDay;
            #region splineFuerzaViento
            {
                // The curve starts with two points, both at the origin, so the wind curve's
                // control points are all zero until SerFuerzaVientoLimitsAleat rebuilds it. The
                // last AddPoint gets true here, just as the final point does there.
                splineFuerzaViento = new cSpline(this);
                splineFuerzaViento.AddPoint(new Vector3(0, 0, 0), false);

                splineFuerzaViento.AddPoint(new Vector3(0, 0, 0), true);
            }
            #endregion

            // Vegetation types and sounds are created last. GestionarSonidosEstaticosJuego
            // dereferences the sound fields, so they must exist before the first UpdateExtended.
            LoadSplinesOscilacionVegetacion();
            CargarSonidosEstaticosJuego();
        }

        /// <summary>
        /// Creates the eight sounds, each with true as its third argument. The first five are
        /// driven every frame by the distance ratios, and the last three are played on demand by
        /// ActivarCambioDeProtagonista and ActivarPetadaEnemigo. Calling this again replaces the
        /// instances.
        /// </summary>
        public void CargarSonidosEstaticosJuego()
        {
            sonidoSierra = new cSound(this, "sonidoSierra", true);
            sonidoLanzallamas = new cSound(this, "sonidoLanzallamas", true);
            sonidoEnemigoCaminando = new cSound(this, "sonidoEnemigoCaminando", true);
            sonidoPersonajeFant = new cSound(this, "sonidoPersonajeFant", true);
            sonidoPortal = new cSound(this, "sonidoPortal", true);

            sonidoEnemigoPetando1 = new cSound(this, "sonidoEnemigoPetando1", true);
            sonidoEnemigoPetando2 = new cSound(this, "sonidoEnemigoPetando2", true);
            sonidoCambioDeProtagonista = new cSound(this, "sonidoCambioDeProtagonista", true);
        }

        /// <summary>
        /// Stop is called before Play, so a call made while the sound is still running starts it
        /// again. A controller vibration with 0.4 for each of its three arguments follows.
        /// </summary>
        public void ActivarCambioDeProtagonista()
        {
            sonidoCambioDeProtagonista.Stop();
            sonidoCambioDeProtagonista.Play();
            Input.NuevaVibracion(0.4f, 0.4f, 0.4f);
        }

        /// <summary>
        /// Random.Next(0, 100) yields 0 to 99, so values 0 to 49 pick the first sound and 50 to 99
        /// the second, an even split. Both are stopped first, so a new call cuts off whichever one
        /// was playing.
        /// </summary>
        public void ActivarPetadaEnemigo()
        {
            sonidoEnemigoPetando1.Stop();
            sonidoEnemigoPetando2.Stop();
            if (Random.Next(0, 100) < 50)
            {
                sonidoEnemigoPetando1.Play();
            }
            else
            {
                sonidoEnemigoPetando2.Play();
            }
            Input.NuevaVibracion(0.4f, 0.4f, 0.4f);
        }

        cSound sonidoSierra;
        /// <summary>
        /// Each ratio is a public per-frame input. Code outside this class sets it while updating
        /// the matching object, and GestionarSonidosEstaticosJuego reads it for the paired sound
        /// and then sets it back to 0.
        /// </summary>
        public float RelacionDistanciaSierraMaxProxima;
        cSound sonidoLanzallamas;
        public float RelacionDistanciaLanzallamasMaxProximo;
        public float RelacionDistanciaElectricidadMaxProxima;
        cSound sonidoEnemigoCaminando;
        public float RelacionDistanciaEnemigoMaxProximo;
        public float RelacionDistanciaExplosionMaxProxima;
        cSound sonidoPersonajeFant;
        public float RelacionDistanciaPersonajeFantMaxProximo;
        cSound sonidoPortal;
        public float RelacionDistanciaPortalMaxProximo;

        cSound sonidoEnemigoPetando1;
        cSound sonidoEnemigoPetando2;
        cSound sonidoCambioDeProtagonista;

        /// <summary>
        /// Called from UpdateExtended after the wind spline update. Because every ratio is zeroed
        /// at the end, a value lasts only one frame: whatever sets it must set it again before the
        /// next update, or the sound is driven with 0. If several sources write one ratio in the
        /// same frame, only the value left in the field is used.
        /// </summary>
        public void GestionarSonidosEstaticosJuego()
        {
            //Sonidos estáticos
            sonidoSierra.PlayEnBaseARelacionDistancia(RelacionDistanciaSierraMaxProxima);
            sonidoLanzallamas.PlayEnBaseARelacionDistancia(RelacionDistanciaLanzallamasMaxProximo);
            sonidoEnemigoCaminando.PlayEnBaseARelacionDistancia(RelacionDistanciaEnemigoMaxProximo);
            sonidoPersonajeFant.PlayEnBaseARelacionDistancia(RelacionDistanciaPersonajeFantMaxProximo);
            sonidoPortal.PlayEnBaseARelacionDistancia(RelacionDistanciaPortalMaxProximo);

            // The reset comes after the Play calls. Moving it above them would make every sound
            // read 0.
            RelacionDistanciaSierraMaxProxima = 0;
            RelacionDistanciaLanzallamasMaxProximo = 0;
            RelacionDistanciaElectricidadMaxProxima = 0;
            RelacionDistanciaEnemigoMaxProximo = 0;
            RelacionDistanciaExplosionMaxProxima = 0;
            RelacionDistanciaPersonajeFantMaxProximo = 0;
            RelacionDistanciaPortalMaxProximo = 0;
        }

        public void ResetOscilacionesVegetacion()
        {
            // Returns every vegetation oscillation type to its start by calling Reset on each one
            // in list order.
            for (int i = 0; i < listaOscilacionesVegetacion.Count; i++)
            {
                listaOscilacionesVegetacion[i].Reset();
            }
        }

        /// <summary>
        /// Called once from the constructor. Each type gets an index equal to its position in the
        /// list, so tipo values 0 to 2 are valid, and any other value makes the list indexer in the
        /// getters throw ArgumentOutOfRangeException.
        /// </summary>
        private void LoadSplinesOscilacionVegetacion()
        {
            listaOscilacionesVegetacion.Add(new cTipoOscilacionesVegetacion(this, 0));
            listaOscilacionesVegetacion.Add(new cTipoOscilacionesVegetacion(this, 1));
            listaOscilacionesVegetacion.Add(new cTipoOscilacionesVegetacion(this, 2));
        }

        /// <summary>
        /// Picks the type by list position and delegates to it; cTipoOscilacionesVegetacion
        /// interprets indiceDentroDeTipo.
        /// </summary>
        public Model GetModeloOscilacionVegetacion(int tipo, int indiceDentroDeTipo)
        {
            return listaOscilacionesVegetacion[tipo].GetModelOscilacionVegetacion(indiceDentroDeTipo);
        }

        public Vector3 GetPointOscilacionVegetacion(int tipo, int indiceDentroDeTipo)
        {
            return listaOscilacionesVegetacion[tipo].GetPointOscilacionVegetacion(indiceDentroDeTipo);
        }

        /// <summary>
        /// Rebuilds the wind curve along X between li and ls with random padding, restarts it and
        /// draws a new speed. Random.Next(0, 2) returns 0 or 1 for each count, so with t and c as
        /// those counts the curve has 3 + 2t + 2c points, between 3 and 7. With t = 1 and c = 0 the
        /// X values are li, li, ls, li, li. With t = 0 and c = 1 they are li, ls, ls, ls, li. The
        /// curve always starts and ends at li.
        /// </summary>
        public void SerFuerzaVientoLimitsAleat(float li, float ls)
        {
            int numCasillasTranscurso = Random.Next(0, 2);
            int numCasillasConst = Random.Next(0, 2);

            // Clearing first discards the previous curve, including the two zero points added by
            // the constructor.
            splineFuerzaViento.Clear();
            splineFuerzaViento.AddPoint(li * Vector3.UnitX, false);
            for (int i = 0; i < numCasillasTranscurso; i++)//Desde el principio
            {
                splineFuerzaViento.AddPoint(li * Vector3.UnitX, false);
            }

            for (int i = 0; i < numCasillasConst; i++)//Desde el principio
            {
                splineFuerzaViento.AddPoint(ls * Vector3.UnitX, false);
            }
            splineFuerzaViento.AddPoint(ls * Vector3.UnitX, false);

            // The second half uses the same counts in the same order, li padding then ls padding,
            // so it is not a mirror of the first. With t = 1 and c = 1 the X values are li, li,
            // ls, ls, li, ls, li.
            for (int i = 0; i < numCasillasTranscurso; i++)//Desde el Final
            {
                splineFuerzaViento.AddPoint(li * Vector3.UnitX, false);
            }

            for (int i = 0; i < numCasillasConst; i++)//Desde el Final
            {
                splineFuerzaViento.AddPoint(ls * Vector3.UnitX, false);
            }

            // Only this final point passes true, matching the constructor's curve.
            splineFuerzaViento.AddPoint(li * Vector3.UnitX, true);

            splineFuerzaViento.Restart();
            // NextDouble is in [0, 1), so the speed lands in [0.005, 0.025). For example, a draw
            // of 0.5 gives 0.015, below the constructor's 0.025.
            velocidadActualizacionSplineFuerzaViento = 0.005f + 0.02f * (float)Random.NextDouble();
        }

        /// <summary>
        /// Sums NumeroTotalPlugemons over worlds 0 to ind − 1 of ListaMundosTotal. For ind = 2 that
        /// covers worlds 0 and 1, and ind equal to Count sums every world. An ind of 0 or below
        /// skips the loop and returns 0. An ind above Count also returns 0, not a partial total.
        /// </summary>
        public int GetNumPlugemonsTotalesDeTodosLosMundosAnterioresAEste(int ind)
        {
            if (ind > ListaMundosTotal.Count)
            {
                return 0;
            }
            else
            {
                int valor = 0;
                for (int i = 0; i < ind; i++)
                {
                    valor += ListaMundosTotal[i].NumeroTotalPlugemons;
                }
                return valor;
            }
        }

        /// <summary>
        /// Reads the X of the spline's current point on each call, so the value changes as
        /// UpdateExtended advances the spline.
        /// </summary>
        public float FuerzaViento
        {
            get
            {
                return splineFuerzaViento.GetActualPoint().X;
            }
        }

        /// <summary>
        /// Assigned from outside. While it is null, ActivarViento, ResetManejadorViento and
        /// UpdateManejadorViento return without effect.
        /// </summary>
        public cManejadorViento ManejadorViento
        {
            get { return manejadorViento; }
            set { manejadorViento = value; }
        }

        /// <summary>
        /// Forwards both limit vectors unchanged to the wind manager.
        /// </summary>
        public void ActivarViento(Vector2 limiteHorizontal, Vector2 limiteVertical)
        {
            if (manejadorViento != null)
            {
                manejadorViento.Activar(limiteHorizontal, limiteVertical);
            }
        }

        public void ResetManejadorViento()
        {
            if (manejadorViento != null)
            {
                manejadorViento.Reset();
            }
        }

        /// <summary>
        /// UpdateExtended does not call this, so whoever runs the frame must call it to update the
        /// wind manager.
        /// </summary>
        public void UpdateManejadorViento()
        {
            if (manejadorViento != null)
            {
                manejadorViento.Update();
            }
        }

        /// <summary>
        /// Follows the same null-guard pattern as ManejadorViento: while this is unset, the light
        /// calls below are dropped without any error.
        /// </summary>
        public cManejadorIluminacion2D ManejadorIluminacion2D
        {
            get { return manejadorIluminacion2D; }
            set { manejadorIluminacion2D = value; }
        }

        /// <summary>
        /// Passes every argument unchanged to ActivarLuz on the lighting manager. When no manager
        /// is assigned the light is simply not created, and callers get no signal of this.
        /// </summary>
        public void ActivarLuz(
            cPlano3D plano3DAsociado,
             Vector2 sca1, Vector2 sca2,
             Vector2 offset,
            Color color,
            string tipo,
            float  intensityA,
            float intensityB,
            float timeVariation,
            float speed,
            bool detras)
        {
            if (manejadorIluminacion2D != null)
            {
                manejadorIluminacion2D.ActivarLuz(plano3DAsociado, sca1,sca2, offset, color,tipo, intensityA, intensityB, timeVariation, speed, detras);
            }
        }

        /// <summary>
        /// Same pass-through as ActivarLuz but to ActivarIluminador. The parameter order is
        /// identical, so a call can switch between the two without reordering arguments.
        /// </summary>
        public void ActivarIluminador(
            cPlano3D plano3DAsociado,
            Vector2 sca1, Vector2 sca2,
            Vector2 offset,
            Color color,
            string tipo,
            float intensityA,
            float intensityB,
            float timeVariation,
            float speed,
            bool detras)
        {
            if (manejadorIluminacion2D != null)
            {
                manejadorIluminacion2D.ActivarIluminador(plano3DAsociado, sca1, sca2, offset, color, tipo, intensityA, intensityB, timeVariation, speed, detras);
            }
        }

        public void ResetManejadorIluminacion2D()
        {
            if (manejadorIluminacion2D != null)
            {
                manejadorIluminacion2D.Reset();
            }
        }

        /// <summary>
        /// Like UpdateManejadorViento, UpdateExtended does not call this, so it must be called by
        /// whoever runs the frame.
        /// </summary>
        public void UpdateManejadorIluminacion2D()
        {
            if (manejadorIluminacion2D != null)
            {
                manejadorIluminacion2D.Update();
            }
        }

        /// <summary>
        /// World index of the last texture load. The value -9999 makes the first call load, unless
        /// indiceMundoActual happens to equal it.
        /// </summary>
        int ultimoMundoEnCargarTexturas = -9999;

        /// <summary>
        /// Reloads world-specific textures only when indiceMundoActual differs from the world
        /// loaded last, so repeated calls for levels of the same world load nothing. The static
        /// ActualContentManager points at contentNiveles while the world textures load and is set
        /// back to Game.Content afterwards.
        /// </summary>
        public void LoadTexturasNivel()
        {
            if (ultimoMundoEnCargarTexturas != indiceMundoActual)
            {
                // Switches the shared static content manager before any world texture is
                // requested. The assignment after the loads restores Game.Content.
                cBase.dBaseEstatica.ActualContentManager = contentNiveles;
                // Unload releases everything held by contentNiveles from the previous world before
                // the new set is requested.
                contentNiveles.Unload();

                // Folder and file numbers are one-based: world index 0 loads from the
                // ".../Niveles/1/" folder, with names starting "n1_".
                int indiceMundoActualPlus = indiceMundoActual + 1;

                LoadTexturaDeNivel(indiceMundoActualPlus, "scroll_1");
                LoadTexturaDeNivel(indiceMundoActualPlus, "scroll_2");
                LoadTexturaDeNivel(indiceMundoActualPlus, "scroll_3");
                LoadTexturaDeNivel(indiceMundoActualPlus, "scroll_4");

                LoadTexturaDeNivel(indiceMundoActualPlus, "plataforma_250_125");
                LoadTexturaDeNivel(indiceMundoActualPlus, "plataforma_500_125");
                LoadTexturaDeNivel(indiceMundoActualPlus, "plataforma_500_250");
                LoadTexturaDeNivel(indiceMundoActualPlus, "plataforma_500_500");
                LoadTexturaDeNivel(indiceMundoActualPlus, "plataforma_500_1000");
                LoadTexturaDeNivel(indiceMundoActualPlus, "plataforma_1000_500");
                LoadTexturaDeNivel(indiceMundoActualPlus, "plataforma_1000_1000");
                LoadTexturaDeNivel(indiceMundoActualPlus, "plataforma_1000_2000");
                LoadTexturaDeNivel(indiceMundoActualPlus, "plataforma_2000_500");
                LoadTexturaDeNivel(indiceMundoActualPlus, "plataforma_2000_1000");
                LoadTexturaDeNivel(indiceMundoActualPlus, "plataformaTierra_500_500");

                LoadTexturaDeNivel(indiceMundoActualPlus, "suelo_1");
                LoadTexturaDeNivel(indiceMundoActualPlus, "suelo_2");
                LoadTexturaDeNivel(indiceMundoActualPlus, "pared");
                LoadTexturaDeNivel(indiceMundoActualPlus, "techo");

                // Eight decorations, each with a normal and an inverted image, for 16 textures.
                for (int i = 1; i <= 8; i++)
                {
                    LoadTexturaDeNivel(indiceMundoActualPlus, "deco_" + i.ToString());
                    LoadTexturaDeNivel(indiceMundoActualPlus, "decoInvertido_" + i.ToString());
                }

                LoadTexturaDeNivel(indiceMundoActualPlus, "primerPlano_1");
                LoadTexturaDeNivel(indiceMundoActualPlus, "primerPlano_2");
                LoadTexturaDeNivel(indiceMundoActualPlus, "primerPlano_3");
                LoadTexturaDeNivel(indiceMundoActualPlus, "primerPlano_4");

                // Two lamp posts, each with a normal and an inverted image.
                for (int i = 1; i <= 2; i++)
                {
                    LoadTexturaDeNivel(indiceMundoActualPlus, "farola_" + i.ToString());
                    LoadTexturaDeNivel(indiceMundoActualPlus, "farolaInvertida_" + i.ToString());
                }
                // Restores the main content manager so loads made elsewhere go to Game.Content
                // again.
                cBase.dBaseEstatica.ActualContentManager = Game.Content;
            }
            // Recorded even when nothing was reloaded, which keeps it equal to the current world
            // either way.
            ultimoMundoEnCargarTexturas = indiceMundoActual;
        }

        /// <summary>
        /// Builds the key and the folder from the one-based world number. For indexMundo 3 and
        /// "suelo_1" the key is "n3_suelo_1", in folder GamePrefix + "Texturas/Niveles/3/". When a
        /// world is revisited after another, its earlier entry was loaded through the
        /// since-unloaded contentNiveles, so it is removed before the fresh load.
        /// </summary>
        private void LoadTexturaDeNivel(int indexMundo, string name)
        {
            string file = "n" + indexMundo.ToString() + "_" + name;
            string rb = GamePrefix + "Texturas/Niveles/" + indexMundo.ToString() + "/";
            RemoveTextureFromDictionary(file);
            LoadTextureInDictionaryDirectConRutaConcreta(rb, file);
        }

        /// <summary>
        /// The setter does no range check. A value at or past ListaPersonajesActivados.Count makes
        /// PersonajeSeleccionadoActualmente throw until UpdateExtended sets the index back to 0.
        /// </summary>
        public int IndicePersonajeSeleccionado
        {
            get { return indicePersonajeSeleccionado; }
            set { indicePersonajeSeleccionado = value; }
        }

        /// <summary>
        /// Returns the first character in list order that is strictly closer than radio to pos,
        /// measured with Position2D, and is not dying, dead or freed. It returns null when none
        /// qualifies, and a radio of 0 or below never matches.
        /// </summary>
        public cPersonajeConCola GetPersonajeEnPosicionYRadio(Vector2 pos, float radio)
        {
            for (int i = 0; i < ListaPersonajesActivados.Count; i++)
            {
                if (Vector2.Distance(pos, ListaPersonajesActivados[i].Position2D) < radio)
                {
                    if (!ListaPersonajesActivados[i].MuriendoOMuertoOLiberado)
                    {
                        return ListaPersonajesActivados[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Kills every living character strictly within radio of pos, measured with WorldPosition2D
        /// rather than the Position2D used by GetPersonajeEnPosicionYRadio. It returns true if at
        /// least one was killed. Characters already dying, dead or freed are skipped and do not
        /// count.
        /// </summary>
        public bool ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(Vector2 pos, float radio, cPersonajeConCola.cTipoMuerte tipoMuerte)
        {
            bool valor = false;
            for (int i = 0; i < ListaPersonajesActivados.Count; i++)
            {
                if (Vector2.Distance(pos, ListaPersonajesActivados[i].WorldPosition2D) < radio)
                {
                    if (!ListaPersonajesActivados[i].MuriendoOMuertoOLiberado)
                    {
                        // The second argument passes this method's name to Matar along with the
                        // death type.
                        ListaPersonajesActivados[i].Matar(tipoMuerte, "ComprobarSiHayQueMatarPersonajeEnPosicionYRadio");
                        valor = true;
                    }
                }
            }
            return valor;
        }

        /// <summary>
        /// Treats pos as the centre and sca as the full size of a box, so lim holds left, right,
        /// bottom and top. For pos (100, 50) and sca (40, 20) the box spans X 80 to 120 and Y 40 to
        /// 60, edges included. Every character whose Position2D is inside is passed to Matar; this
        /// method does not check MuriendoOMuertoOLiberado.
        /// </summary>
        public void ComprobarSiHayQueMatarPersonajeAhogado(Vector2 pos, Vector2 sca, cPersonajeConCola.cTipoMuerte tipoMuerte)
        {
            Vector4 lim = Vector4.Zero;
            lim.X = pos.X - 0.5f * sca.X;
            lim.Y = pos.X + 0.5f * sca.X;
            lim.Z = pos.Y - 0.5f * sca.Y;
            lim.W = pos.Y + 0.5f * sca.Y;
            for (int i = 0; i < ListaPersonajesActivados.Count; i++)
            {
                bool dentro = true;
                if (ListaPersonajesActivados[i].Position2D.X < lim.X) dentro = false;
                if (ListaPersonajesActivados[i].Position2D.X > lim.Y) dentro = false;
                if (ListaPersonajesActivados[i].Position2D.Y < lim.Z) dentro = false;
                if (ListaPersonajesActivados[i].Position2D.Y > lim.W) dentro = false;

                if (dentro)
                {
                    ListaPersonajesActivados[i].Matar(tipoMuerte, "ComprobarSiHayQueMatarPersonajeAhogado");
                }
            }
        }

        /// <summary>
        /// limite is a half-size around pos, tested against Position with inclusive edges. For pos
        /// (0, 0) and limite (50, 30), a character at (50, -30) is inside and one at (51, 0) is
        /// not. Returns the first living character in list order, or null.
        /// </summary>
        public cPersonajeConCola GetPersonajeEnLimites(Vector2 pos, Vector2 limite)
        {
            for (int i = 0; i < ListaPersonajesActivados.Count; i++)
            {
                if (!ListaPersonajesActivados[i].MuriendoOMuertoOLiberado)
                {
                    bool dentro = true;

                    if (ListaPersonajesActivados[i].Position.X > pos.X + limite.X) dentro = false;
                    if (ListaPersonajesActivados[i].Position.X < pos.X - limite.X) dentro = false;
                    if (ListaPersonajesActivados[i].Position.Y < pos.Y - limite.Y) dentro = false;
                    if (ListaPersonajesActivados[i].Position.Y > pos.Y + limite.Y) dentro = false;

                    if (dentro)
                    {
                        return ListaPersonajesActivados[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same box test as GetPersonajeEnLimites but acts on every living character
        /// inside. Each one is launched along Vector2.UnitY with poderLanzamiento and the default
        /// horizontal air movement.
        /// </summary>
        public void ComprobarSiHayQueLanzarPersonajeEnLimites(Vector2 pos, Vector2 limite, float poderLanzamiento)
        {
            for (int i = 0; i < ListaPersonajesActivados.Count; i++)
            {
                if (!ListaPersonajesActivados[i].MuriendoOMuertoOLiberado)
                {
                    bool dentro = true;

                    if (ListaPersonajesActivados[i].Position.X > pos.X + limite.X) dentro = false;
                    if (ListaPersonajesActivados[i].Position.X < pos.X - limite.X) dentro = false;
                    if (ListaPersonajesActivados[i].Position.Y < pos.Y - limite.Y) dentro = false;
                    if (ListaPersonajesActivados[i].Position.Y > pos.Y + limite.Y) dentro = false;

                    if (dentro)
                    {
                        ListaPersonajesActivados[i].Lanzar(Vector2.UnitY, poderLanzamiento, true, cPersonajeConCola.VALOR_MOVIMIENTO_HORIZONTAL_AEREO_DEFAULT, Vector2.Zero);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same box test, and every living character inside is killed with tipoMuerte, not
        /// only the first.
        /// </summary>
        public void ComprobarSiHayQueMatarPersonajeEnLimites(Vector2 pos, Vector2 limite, cPersonajeConCola.cTipoMuerte tipoMuerte)
        {
            for (int i = 0; i < ListaPersonajesActivados.Count; i++)
            {
                if (!ListaPersonajesActivados[i].MuriendoOMuertoOLiberado)
                {
                    bool dentro = true;

                    if (ListaPersonajesActivados[i].Position.X > pos.X + limite.X) dentro = false;
                    if (ListaPersonajesActivados[i].Position.X < pos.X - limite.X) dentro = false;
                    if (ListaPersonajesActivados[i].Position.Y < pos.Y - limite.Y) dentro = false;
                    if (ListaPersonajesActivados[i].Position.Y > pos.Y + limite.Y) dentro = false;

                    if (dentro)
                    {
                        ListaPersonajesActivados[i].Matar(tipoMuerte, "ComprobarSiHayQueMatarPersonajeEnLimites");
                    }
                }
            }
        }

        /// <summary>
        /// HorizontalLimit holds the level's minimum and maximum X, and VerticalLimit its minimum
        /// and maximum Y. A living character whose WorldPosition2D falls outside either range, with
        /// the edges still counted as inside, is killed with the ahogar death type.
        /// </summary>
        public void ComprobarSiLosPersonajesActivosEstanDentroDelNivelYSinoMatar(cNivelPlugemonGenerico nivelActual)
        {
            for (int i = 0; i < ListaPersonajesActivados.Count; i++)
            {
                if (!ListaPersonajesActivados[i].MuriendoOMuertoOLiberado)
                {
                    bool dentro = true;

                    if (ListaPersonajesActivados[i].WorldPosition2D.X < nivelActual.HorizontalLimit.X) dentro = false;
                    if (ListaPersonajesActivados[i].WorldPosition2D.X > nivelActual.HorizontalLimit.Y) dentro = false;
                    if (ListaPersonajesActivados[i].WorldPosition2D.Y < nivelActual.VerticalLimit.X) dentro = false;
                    if (ListaPersonajesActivados[i].WorldPosition2D.Y > nivelActual.VerticalLimit.Y) dentro = false;

                    if (!dentro)
                    {
                        ListaPersonajesActivados[i].Matar(cPersonajeConCola.cTipoMuerte.ahogar, "ComprobarSiLosPersonajesActivosEstanDentroDelNivelYSinoMatar");
                    }
                }
            }
        }

        /// <summary>
        /// Appends without a duplicate check, so a character added twice is visited twice by each
        /// loop above.
        /// </summary>
        public void AddPersonaje(cPersonajeConCola personaje)
        {
            ListaPersonajesActivados.Add(personaje);
        }

        /// <summary>
        /// Resetting the index along with the list keeps it valid for the next characters added.
        /// </summary>
        public void LimpiarListaPersonajes()
        {
            ListaPersonajesActivados.Clear();
            indicePersonajeSeleccionado = 0;
        }

        public int NumPersonajesEnEsteNivel
        {
            get
            {
                return ListaPersonajesActivados.Count;
            }
        }

        /// <summary>
        /// Calls Reset on each active character and leaves the list and the selected index
        /// unchanged.
        /// </summary>
        public void ResetPersonajes()
        {
            for (int i = 0; i < ListaPersonajesActivados.Count; i++)
            {
                ListaPersonajesActivados[i].Reset();
            }
        }

        /// <summary>
        /// Returns null for an empty list. Otherwise it indexes directly, so
        /// indicePersonajeSeleccionado must already be below Count.
        /// </summary>
        public cPersonajeConCola PersonajeSeleccionadoActualmente
        {
            get
            {
                if (ListaPersonajesActivados.Count > 0)
                {
                    return ListaPersonajesActivados[indicePersonajeSeleccionado];
                }
                return null;
            }
        }

        /// <summary>
        /// Cycles through the list: with three characters, index 2 goes to 0. On an empty list the
        /// index becomes 1, fails the check and returns to 0.
        /// </summary>
        public void IncrementarIndicePersonajes()
        {
            indicePersonajeSeleccionado++;
            if (indicePersonajeSeleccionado >= ListaPersonajesActivados.Count)
            {
                indicePersonajeSeleccionado = 0;
            }
        }

        /// <summary>
        /// Returns true as soon as one active character reports EnganchadoBloqueanteOSaltando, and
        /// false for an empty list.
        /// </summary>
        public bool AlgunPersonajeEnganchadoBloqueanteOSaltando
        {
            get
            {
                for (int i = 0; i < ListaPersonajesActivados.Count; i++)
                {
                    if (ListaPersonajesActivados[i].EnganchadoBloqueanteOSaltando)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Per-frame override from cBase. Its steps run in this order: parallax offsets,
        /// vegetation, the selected-index clamp, the wind spline, the distance sounds and the
        /// camera timer.
        /// </summary>
        public override void UpdateExtended()
        {
            // The offsets are recomputed only when a camera exists; otherwise they keep their
            // previous values.
            if (NumCameras > 0)
            {
                // Each layer moves by a fixed fraction of the camera target. With LookAt.X = 1000
                // the X offsets are -950, -700, -500, -300 and +300. The fifth layer is the only
                // one with a positive factor, so it shifts with the camera instead of against it.
                offsetScroll1.X = -0.95f * ActualDrawingCamera.LookAt.X;
                offsetScroll2.X = -0.7f * ActualDrawingCamera.LookAt.X;
                offsetScroll3.X = -0.5f * ActualDrawingCamera.LookAt.X;
                offsetScroll4.X = -0.3f * ActualDrawingCamera.LookAt.X;
                offsetScroll5.X = 0.3f * ActualDrawingCamera.LookAt.X;

                // Vertical factors are smaller than the horizontal ones: with LookAt.Y = 100 the Y
                // offsets are -50, -40, -30, -20 and +20.
                offsetScroll1.Y = -0.5f * ActualDrawingCamera.LookAt.Y;
                offsetScroll2.Y = -0.4f * ActualDrawingCamera.LookAt.Y;
                offsetScroll3.Y = -0.3f * ActualDrawingCamera.LookAt.Y;
                offsetScroll4.Y = -0.2f * ActualDrawingCamera.LookAt.Y;
                offsetScroll5.Y = 0.2f * ActualDrawingCamera.LookAt.Y;
            }

            for (int i = 0; i < listaOscilacionesVegetacion.Count; i++)
            {
                listaOscilacionesVegetacion[i].Update();
            }

            // Catches an index left past the end after characters were removed, or after the
            // setter received a large value. The index is reset to 0, not to the last entry.
            if (indicePersonajeSeleccionado >= ListaPersonajesActivados.Count)
            {
                indicePersonajeSeleccionado = 0;
            }

            // Advances the wind curve by the current speed once per frame, so FuerzaViento changes
            // only as updates run.
            splineFuerzaViento.Update(velocidadActualizacionSplineFuerzaViento);
            // Must run after any code that sets this frame's distance ratios, because it zeroes
            // them after use.
            GestionarSonidosEstaticosJuego();

            temporizadorTransicionSuaveDeCamaraActivada.Update();
        }

        /// <summary>
        /// Preload stage counter. It picks the stage in PreloadAllTexturesInDictionaryManual and
        /// positions the loading bar in LoadingText.
        /// </summary>
        int indexCarga=0;
        /// <summary>
        /// 204.8 / 4 = 51.2 units of bar travel per stage.
        /// </summary>
        float avanceBarraPorPasoDeCarga = 204.8f/4;
        
        /// <summary>
        /// Slides the loading bar image right by stage. At stage 0 it sits at X -512; stage 10
        /// gives 512, so X 0; stage 20 gives 1024, so X 512. From stage 21 on, 1075.2 is clamped to
        /// 1024 and the bar stays at X 512, while Y stays at -384.
        /// </summary>
        private void LoadingText(string t)
        {
            float valorDeImagenLoading = indexCarga * avanceBarraPorPasoDeCarga;
            if (valorDeImagenLoading >= 1024)
            {
                valorDeImagenLoading = 1024;
            }
            Common.FondoCargandoBarra.Position2D = new Vector2(-512 + valorDeImagenLoading, -384);
            Common.TextoLoadingEnJuegoEnCargaPrincipal.Texto = t;
            Common.MostrarTextoLoadingEnJuegoEnCargaPrincipal();
        }

        string rutaBase = "Plugemon/Texturas/";

        /// <summary>
        /// Runs one stage on each call where SubGame.NuevoDraw is true, then advances indexCarga;
        /// calls where it is false change nothing and return false. Stages 0 to 20 load texture
        /// groups, stage 21 only sets the final text, and stage 22 returns true without advancing,
        /// so every later call keeps returning true. A full preload therefore takes 23 qualifying
        /// calls.
        /// </summary>
        public override bool PreloadAllTexturesInDictionaryManual()
        {
            if (base.SubGame.NuevoDraw)
            {
                switch (indexCarga)
                {
                    case 0:
                        LoadParte_1(rutaBase); break;

                    case 1:
                        LoadParte_2(rutaBase); break;

                    case 2:
                        LoadParte_3(rutaBase); break;

                    case 3:
                        LoadParte_4(rutaBase); break;

                    case 4:
                        LoadParte_5(rutaBase); break;

                    case 5:
                        LoadParte_6(rutaBase); break;

                    case 6:
                        LoadParte_7(rutaBase); break;

                    case 7:
                        LoadParte_8(rutaBase); break;

                    case 8:
                        LoadParte_9(rutaBase); break;

                    case 9:
                        LoadParte_10(rutaBase); break;

                    case 10:
                        LoadParte_11(rutaBase); break;

                    case 11:
                        LoadParte_12(rutaBase); break;

                    case 12:
                        LoadParte_13(rutaBase); break;

                    case 13:
                        LoadParte_14(rutaBase); break;

                    case 14:
                        LoadParte_15(rutaBase); break;

                    case 15:
                        LoadParte_16(rutaBase); break;

                    case 16:
                        LoadParte_17(rutaBase); break;

                    case 17:
                        LoadParte_18(rutaBase); break;

                    case 18:
                        LoadParte_19(rutaBase); break;

                    case 19:
                        LoadParte_20(rutaBase); break;

                    case 20:
                        LoadParte_21(rutaBase); break;

                    case 21:
                        // No textures are loaded in this stage; it only sets the last loading text
                        // and bar position before completion is reported.
                        LoadingText("Loading... Game"); break;

                    case 22:
                        return true;
                }

                // Not reached in stage 22 because of its early return, which keeps indexCarga at
                // 22.
                indexCarga += 1;
            }
            return false;
        }

        /// <summary>
        /// Loads from the shared Generic folder by bare name. Unlike LoadTexturaDeNivel, it adds no
        /// world prefix and does not remove an existing key first.
        /// </summary>
        private void LoadTexturaGenericaDeNivel(string name)
        {
            string rb = GamePrefix + "Texturas/Niveles/Generic/";
            LoadTextureInDictionaryDirectConRutaConcreta(rb, name);
        }

        /// <summary>
        /// First stage: menu backgrounds, god rays, world-select images and the generic level
        /// textures. All are loaded as files, not from a spritesheet.
        /// </summary>
        private void LoadParte_1(string rutaBase)
        {
            LoadingText("Loading... Direct Textures");
            // Names built with cPrefijo.GetSufixAuto or GetSufixSoloIdiomaAuto get a suffix
            // appended at load time. The dictionary key includes that suffix, so lookups must
            // build the name the same way.
            LoadTextureInDictionaryDirect("fondoOpciones" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoOpcionesSuperior" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoCreditos" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoCreditosSuperior" + cPrefijo.GetSufixAuto());

            LoadTextureInDictionaryDirect("fondoScore" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoScoreSuperior" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoBaseScore");

            LoadTextureInDictionaryDirect("fondoLogros" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoLogrosSuperior" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryDirect("fondoBaseDescripcionLogro");
            LoadTextureInDictionaryDirect("fondoBaseDescripcionLogroDesb");
            LoadTextureInDictionaryDirect("fondoBaseLogroPorPantalla");

            LoadTextureInDictionaryDirect("fondoIniciando" + cPrefijo.GetSufixSoloIdiomaAuto());
            LoadTextureInDictionaryDirect("fondoIniciandoUnaVezCargado" + cPrefijo.GetSufixSoloIdiomaAuto());

            LoadTextureInDictionaryDirect("fondoResumenNube1" + cPrefijo.GetSufixSoloIdiomaAuto());
            LoadTextureInDictionaryDirect("fondoResumenNube2");

            LoadTextureInDictionaryDirect("fondoPausa" + cPrefijo.GetSufixAuto());

            LoadTextureInDictionaryDirect("nubePolvo");
            LoadTextureInDictionaryDirect("burbuja");

            LoadTextureInDictionaryDirect("fondoMenuEspecial");
            LoadTextureInDictionaryDirect("fondoContinuarPartidaOEmpezarNueva");
            LoadTextureInDictionaryDirect("fondoContinuarPartidaActivo");
            LoadTextureInDictionaryDirect("fondoContinuarPartidaInactivo");
            LoadTextureInDictionaryDirect("fondoResetearPartidaActivo");
            LoadTextureInDictionaryDirect("fondoResetearPartidaInactivo");
            LoadTextureInDictionaryDirect("fondoLimitacionTrial");

            for (int i = 1; i <= 7; i++)
            {
                LoadTextureInDictionaryDirectConRutaConcreta(rutaBase + "GodRays/", "goodRay_" + i.ToString());
            }

            // Loads one enlarged level image per world, numbered 1 to NUM_MUNDOS_REALES.
            for (int i = 1; i <= NUM_MUNDOS_REALES; i++)
            {
                LoadTextureInDictionaryDirectConRutaConcreta(rutaBase + "MenuIslas/", "fondoNivelAmpliado_" + i.ToString());
            }

            LoadTextureInDictionaryDirectConRutaConcreta(rutaBase + "MenuIslas/", "fondoMenuIslas");

            for (int i = 1; i <= 1; i++)
            {
                LoadTextureInDictionaryDirectConRutaConcreta(rutaBase + "MenuIslas/", "fondoMenuCielo_" + i.ToString());
            }

            // One ship image per world, with the same numbering as the enlarged level images.
            for (int i = 1; i <= NUM_MUNDOS_REALES; i++)
            {
                LoadTextureInDictionaryDirectConRutaConcreta(rutaBase + "MenuIslas/", "fondoMenuNave_" + i.ToString());
            }

            // Eleven frames of menu water.
            for (int i = 1; i <= 11; i++)
            {
                LoadTextureInDictionaryDirectConRutaConcreta(rutaBase + "MenuIslas/", "fondoMenuAgua_" + i.ToString());
            }

            LoadTextureInDictionaryDirectConRutaConcreta(rutaBase + "MenuIslas/", "fondoMenuNubes");

            // Generic ice and earth platforms share size names with the per-world platforms, but
            // the per-world keys carry an "n" world prefix, so the keys never clash.
            LoadTexturaGenericaDeNivel("plataformaHielo_250_125");
            LoadTexturaGenericaDeNivel("plataformaHielo_500_125");
            LoadTexturaGenericaDeNivel("plataformaHielo_500_250");
            LoadTexturaGenericaDeNivel("plataformaHielo_500_500");
            LoadTexturaGenericaDeNivel("plataformaHielo_500_1000");
            LoadTexturaGenericaDeNivel("plataformaHielo_1000_500");
            LoadTexturaGenericaDeNivel("plataformaHielo_1000_1000");
            LoadTexturaGenericaDeNivel("plataformaHielo_1000_2000");
            LoadTexturaGenericaDeNivel("plataformaHielo_2000_500");
            LoadTexturaGenericaDeNivel("plataformaHielo_2000_1000");

            LoadTexturaGenericaDeNivel("plataformaTierra_250_125");
            LoadTexturaGenericaDeNivel("plataformaTierra_500_125");
            LoadTexturaGenericaDeNivel("plataformaTierra_500_250");
            LoadTexturaGenericaDeNivel("plataformaTierra_500_500");
            LoadTexturaGenericaDeNivel("plataformaTierra_500_1000");
            LoadTexturaGenericaDeNivel("plataformaTierraHielo_500_500");
            LoadTexturaGenericaDeNivel("plataformaTierra_1000_500");
            LoadTexturaGenericaDeNivel("plataformaTierra_1000_1000");
            LoadTexturaGenericaDeNivel("plataformaTierra_1000_2000");
            LoadTexturaGenericaDeNivel("plataformaTierra_2000_500");
            LoadTexturaGenericaDeNivel("plataformaTierra_2000_1000");

            // Generic decoration numbers run from 1 to 4 and from 9 to 28.
            LoadTexturaGenericaDeNivel("deco_1");
            LoadTexturaGenericaDeNivel("deco_2");
            LoadTexturaGenericaDeNivel("deco_3");
            LoadTexturaGenericaDeNivel("deco_4");
            LoadTexturaGenericaDeNivel("deco_9");
            LoadTexturaGenericaDeNivel("deco_10");
            LoadTexturaGenericaDeNivel("deco_11");
            LoadTexturaGenericaDeNivel("deco_12");
            LoadTexturaGenericaDeNivel("deco_13");
            LoadTexturaGenericaDeNivel("deco_14");
            LoadTexturaGenericaDeNivel("deco_15");
            LoadTexturaGenericaDeNivel("deco_16");
            LoadTexturaGenericaDeNivel("deco_17");
            LoadTexturaGenericaDeNivel("deco_18");
            LoadTexturaGenericaDeNivel("deco_19");
            LoadTexturaGenericaDeNivel("deco_20");
            LoadTexturaGenericaDeNivel("deco_21");
            LoadTexturaGenericaDeNivel("deco_22");
            LoadTexturaGenericaDeNivel("deco_23");
            LoadTexturaGenericaDeNivel("deco_24");
            LoadTexturaGenericaDeNivel("deco_25");
            LoadTexturaGenericaDeNivel("deco_26");
            LoadTexturaGenericaDeNivel("deco_27");
            LoadTexturaGenericaDeNivel("deco_28");

            // Four generic lamp-post images. The per-world set in LoadTexturasNivel uses prefixed
            // keys and only numbers 1 and 2.
            LoadTexturaGenericaDeNivel("farola_1");
            LoadTexturaGenericaDeNivel("farola_2");
            LoadTexturaGenericaDeNivel("farola_3");
            LoadTexturaGenericaDeNivel("farola_4");
        }

        /// <summary>
        /// Each spritesheet stage follows one pattern: it loads a sheet through Game.Content,
        /// registers named frames from it, then disposes the sheet's texture. Every frame wanted
        /// from a sheet must be registered before that Dispose call.
        /// </summary>
        private void LoadParte_2(string rutaBase)
        {
            LoadingText("Loading... Var1");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/varios1");

            for (int i = 1; i <= 6; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "oscurecedor_" + i.ToString());
            }

            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "antorcha_" + i.ToString());
            }

            LoadTextureInDictionaryFromSpritesheet(spritesheet, "antenaPortal");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "antenaPortalMaestro");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "antenaPortalDeInicio");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "colaEnchufada");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "colaReyEnchufada");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoIndicadorPersonajeSeleccionado");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "invisible");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "segmentoColaEnEnchufe");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "negro");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "blanco");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "pinchos");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "sierra");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "bloqueMovilCuadrado1");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "bloqueMovilRedondo1");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "yunque1");

            LoadTextureInDictionaryFromSpritesheet(spritesheet, "estalactita1");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "estalactita2");

            LoadTextureInDictionaryFromSpritesheet(spritesheet, "lanzallamas");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoLocked");

            LoadTextureInDictionaryFromSpritesheet(spritesheet, "areaResumenNivel");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "areaResumenNivel2");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "cajaAyuda");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "cacho10Puntos");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "cacho25Puntos");

            // The help, invisible help and story text areas have 22 entries each.
            for (int i = 1; i <= 22; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "areaTextoAyuda_" + i.ToString());
            }
            for (int i = 1; i <= 22; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "areaTextoAyudaInvisible_" + i.ToString());
            }
            for (int i = 1; i <= 22; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "areaTextoHistoria_" + i.ToString());
            }
            for (int i = 1; i <= 6; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoPersonajeAngelODemonio_" + i.ToString());
            }

            for (int i = 1; i <= 2; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "trigger_" + i.ToString());
            }

            for (int i = 1; i <= 5; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "barrera_" + i.ToString());
            }

            for (int i = 1; i <= 7; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "barreraRayos_" + i.ToString());
            }

            for (int i = 1; i <= 7; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "bombaParacaidas_" + i.ToString());
            }

            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "bolaFuego_" + i.ToString());
            }

            for (int i = 1; i <= 1; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "pirana_" + i.ToString());
            }

            for (int i = 1; i <= 7; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "nubeToxica_" + i.ToString());
            }

            // Nine frames of the luz animation, followed by the six-frame luz_iluminador set.
            for (int i = 1; i <= 9; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "luz_" + i.ToString());
            }
            for (int i = 1; i <= 6; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "luz_iluminador_" + i.ToString());
            }
            for (int i = 1; i <= 9; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "sol_" + i.ToString());
            }
            for (int i = 1; i <= 9; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "checkpoint_" + i.ToString());
            }


            for (int i = 1; i <= 14; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoSeleccionIsla_" + i.ToString());
            }

            // Any new frame from this sheet must be registered above this line, because the
            // sheet's texture is disposed here.
            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Third stage, sheet "Varios2": magnet, flame and animated water frames, explosion pieces,
        /// sockets, pickup items and springs.
        /// </summary>
        private void LoadParte_3(string rutaBase)
        {
            LoadingText("Loading... Var2");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/Varios2");

            for (int i = 1; i <= 11; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "iman_" + i.ToString());
            }

            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "llama_" + i.ToString());
            }

            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoAguaAnimadaTileada_" + i.ToString());
            }

            // Nine pieces for the normal explosion and nine for the Rey version; enemy explosions
            // have four.
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCacho_1");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCacho_2");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCacho_3");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCacho_4");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCacho_5");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCacho_6");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCacho_7");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCacho_8");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCacho_9");

            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCachoRey_1");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCachoRey_2");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCachoRey_3");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCachoRey_4");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCachoRey_5");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCachoRey_6");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCachoRey_7");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCachoRey_8");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionCachoRey_9");


            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionEnemigo_1");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionEnemigo_2");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionEnemigo_3");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "explosionEnemigo_4");

            for (int i = 1; i <= 1; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "enchufe_" + i.ToString());
            }

            // Both socket variants have nine frames each, while the plain socket has one.
            for (int i = 1; i <= 9; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "enchufeSobrecargador_" + i.ToString());
            }

            for (int i = 1; i <= 9; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "enchufeEsclavizador_" + i.ToString());
            }

            // Each of the two pickup items has ten frames while waiting and seven once collected.
            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "itemParaRecoger1_" + i.ToString());
            }
            for (int i = 1; i <= 7; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "itemRecogido1_" + i.ToString());
            }

            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "itemParaRecoger2_" + i.ToString());
            }
            for (int i = 1; i <= 7; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "itemRecogido2_" + i.ToString());
            }

            for (int i = 1; i <= 11; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "muelle_" + i.ToString());
            }

            // Disposed only after the last frame of "Varios2" has been registered.
            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Sheet "Varios3": minimap backgrounds plus the portal and overcharger animations.
        /// </summary>
        private void LoadParte_4(string rutaBase)
        {
            LoadingText("Loading... Var3");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/Varios3");

            // Minimap keys have the form fondoMiniMapa_N_1, and the loops for 1 to 6 run once
            // each.
            for (int i = 1; i <= 1; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoMiniMapa_1_" + i.ToString());
            }
            for (int i = 1; i <= 1; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoMiniMapa_2_" + i.ToString());
            }
            for (int i = 1; i <= 1; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoMiniMapa_3_" + i.ToString());
            }
            for (int i = 1; i <= 1; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoMiniMapa_4_" + i.ToString());
            }
            for (int i = 1; i <= 1; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoMiniMapa_5_" + i.ToString());
            }
            for (int i = 1; i <= 1; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoMiniMapa_6_" + i.ToString());
            }

            LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoMiniMapa_7_1");
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoMiniMapa_8_1");

            // Minimaps 9 to 12 carry the cPrefijo suffix after the "_1", giving
            // "fondoMiniMapa_9_1" followed by the suffix.
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoMiniMapa_9_1" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoMiniMapa_10_1" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoMiniMapa_11_1" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "fondoMiniMapa_12_1" + cPrefijo.GetSufixAuto());

            // Four animations of 11 frames each.
            for (int i = 1; i <= 11; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "portalMaestro_" + i.ToString());
            }

            for (int i = 1; i <= 11; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "portal_" + i.ToString());
            }

            for (int i = 1; i <= 11; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "portalDeSalidaParaRey_" + i.ToString());
            }

            for (int i = 1; i <= 11; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "poderSobrecargador_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Sheet "Varios4": tail animations in normal and Rey variants, their frightened variants,
        /// and the cannon.
        /// </summary>
        private void LoadParte_5(string rutaBase)
        {
            LoadingText("Loading... Var4");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/Varios4");

            for (int i = 1; i <= 15; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "cola_" + i.ToString());
            }

            for (int i = 1; i <= 15; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "colaRey_" + i.ToString());
            }

            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "colaReySusto_" + i.ToString());
            }

            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "colaSusto_" + i.ToString());
            }

            for (int i = 1; i <= 16; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "canon_" + i.ToString());
            }

            // The cannon base is a single frame, loaded after the 16 cannon frames.
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "canon_base");

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Four small-enemy variants, a to d, with 31 frames each, 124 in all.
        /// </summary>
        private void LoadParte_6(string rutaBase)
        {
            LoadingText("Loading... Little Enemies");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/enemigosPequenos");

            for (int i = 1; i <= 31; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "enemigo1a_" + i.ToString());
            }
            for (int i = 1; i <= 31; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "enemigo1b_" + i.ToString());
            }
            for (int i = 1; i <= 31; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "enemigo1c_" + i.ToString());
            }
            for (int i = 1; i <= 31; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "enemigo1d_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Giant enemy frames: a has 20, b has 5, and c and d share one 20-step loop.
        /// </summary>
        private void LoadParte_7(string rutaBase)
        {
            LoadingText("Loading... Giant Enemies");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/enemigosGigantes1");

            for (int i = 1; i <= 20; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "enemigoGigante1a_" + i.ToString());
            }
            for (int i = 1; i <= 5; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "enemigoGigante1b_" + i.ToString());
            }
            for (int i = 1; i <= 20; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "enemigoGigante1c_" + i.ToString());
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "enemigoGigante1d_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// LoadParte_8 to LoadParte_11 load the "r_" character set, and LoadParte_12 to
        /// LoadParte_15 load the "p_" set with the same frame counts. The exception is the last
        /// part, which has 5 frames of r_sobrecargando against 14 of p_esclavizado.
        /// </summary>
        private void LoadParte_8(string rutaBase)
        {
            LoadingText("Loading... Characters Part R1");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/AnimacionPersonajeRey1");

            for (int i = 1; i <= 23; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "r_parado_asustado_" + i.ToString());
            }

            for (int i = 1; i <= 14; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "r_parado_buclePrincipal_" + i.ToString());
            }

            for (int i = 1; i <= 24; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "r_muerteFuego_" + i.ToString());
            }

            for (int i = 1; i <= 9; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "r_muerteElectricidad_" + i.ToString());
            }

            for (int i = 1; i <= 9; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "r_muerteAgua_" + i.ToString());
            }

            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "r_andando_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Two blink animations, with 11 and 27 frames.
        /// </summary>
        private void LoadParte_9(string rutaBase)
        {
            LoadingText("Loading... Characters Part R2");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/AnimacionPersonajeRey2");

            for (int i = 1; i <= 11; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "r_parado_parpadeo1_" + i.ToString());
            }

            for (int i = 1; i <= 27; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "r_parado_parpadeo2_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// A single 27-frame look animation.
        /// </summary>
        private void LoadParte_10(string rutaBase)
        {
            LoadingText("Loading... Characters Part R3");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/AnimacionPersonajeRey3");

            for (int i = 1; i <= 27; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "r_parado_Mirada_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// 5 selected frames, 8 mid-air jump frames and 5 overcharge frames.
        /// </summary>
        private void LoadParte_11(string rutaBase)
        {
            LoadingText("Loading... Characters Part R4");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/AnimacionPersonajeRey4");

            for (int i = 1; i <= 5; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "r_parado_seleccionado_" + i.ToString());
            }

            for (int i = 1; i <= 8; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "r_saltando_enElAire_" + i.ToString());
            }

            for (int i = 1; i <= 5; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "r_sobrecargando_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Mirrors LoadParte_8 frame for frame with the "p_" prefix.
        /// </summary>
        private void LoadParte_12(string rutaBase)
        {
            LoadingText("Loading... Characters Part S1");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/AnimacionPersonaje1");

            for (int i = 1; i <= 23; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "p_parado_asustado_" + i.ToString());
            }

            for (int i = 1; i <= 14; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "p_parado_buclePrincipal_" + i.ToString());
            }

            for (int i = 1; i <= 24; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "p_muerteFuego_" + i.ToString());
            }

            for (int i = 1; i <= 9; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "p_muerteElectricidad_" + i.ToString());
            }

            for (int i = 1; i <= 9; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "p_muerteAgua_" + i.ToString());
            }

            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "p_andando_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Mirrors LoadParte_9 with the "p_" prefix.
        /// </summary>
        private void LoadParte_13(string rutaBase)
        {
            LoadingText("Loading... Characters Part S2");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/AnimacionPersonaje2");

            for (int i = 1; i <= 11; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "p_parado_parpadeo1_" + i.ToString());
            }

            for (int i = 1; i <= 27; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "p_parado_parpadeo2_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Mirrors LoadParte_10 with the "p_" prefix.
        /// </summary>
        private void LoadParte_14(string rutaBase)
        {
            LoadingText("Loading... Characters Part S3");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/AnimacionPersonaje3");

            for (int i = 1; i <= 27; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "p_parado_Mirada_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Matches LoadParte_11 except for the 14-frame p_esclavizado set, which takes the place of
        /// the overcharge frames.
        /// </summary>
        private void LoadParte_15(string rutaBase)
        {
            LoadingText("Loading... Characters Part S4");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/AnimacionPersonaje4");

            for (int i = 1; i <= 5; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "p_parado_seleccionado_" + i.ToString());
            }

            for (int i = 1; i <= 8; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "p_saltando_enElAire_" + i.ToString());
            }

            for (int i = 1; i <= 14; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "p_esclavizado_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// The sheet asset itself is chosen with the cPrefijo suffix, as are most button names
        /// inside it. botonPausa is the only name loaded without the suffix.
        /// </summary>
        private void LoadParte_16(string rutaBase)
        {
            LoadingText("Loading... Buttons");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/Botones" + cPrefijo.GetSufixAuto());

            LoadTextureInDictionaryFromSpritesheet(spritesheet, "botonPausa");

            LoadTextureInDictionaryFromSpritesheet(spritesheet, "botonContinuar" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "botonBack" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "botonForzarVictoria" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "botonPlayInvisible" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "botonRestart" + cPrefijo.GetSufixAuto());
            LoadTextureInDictionaryFromSpritesheet(spritesheet, "botonSiguienteNivel" + cPrefijo.GetSufixAuto());

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// "peq_" miniature set: 10 walking, 52 idle and 8 jumping frames.
        /// </summary>
        private void LoadParte_17(string rutaBase)
        {
            LoadingText("Loading... Miniatures");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/Miniaturas");

            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "peq_andando_" + i.ToString());
            }

            for (int i = 1; i <= 52; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "peq_parado_buclePrincipal_" + i.ToString());
            }

            for (int i = 1; i <= 8; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "peq_saltando_enElAire_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Level-select markers: one lock image plus ten frames each for unfinished and finished.
        /// </summary>
        private void LoadParte_18(string rutaBase)
        {
            LoadingText("Loading... Phases");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/fases");

            LoadTextureInDictionaryFromSpritesheet(spritesheet, "faseCandado");

            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "fasePorTerminar_" + i.ToString());
            }
            for (int i = 1; i <= 10; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "faseTerminada_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Three water tile sizes, 250×125, 500×125 and 500×250, with five animation frames each.
        /// </summary>
        private void LoadParte_19(string rutaBase)
        {
            LoadingText("Loading... Water");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/agua");

            for (int i = 1; i <= 5; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "agua_250_125_" + i.ToString());
            }

            for (int i = 1; i <= 5; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "agua_500_125_" + i.ToString());
            }

            for (int i = 1; i <= 5; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "agua_500_250_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Same sizes and frame counts as the water stage, for lava.
        /// </summary>
        private void LoadParte_20(string rutaBase)
        {
            LoadingText("Loading... Magma");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/lava");

            for (int i = 1; i <= 5; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "lava_250_125_" + i.ToString());
            }

            for (int i = 1; i <= 5; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "lava_500_125_" + i.ToString());
            }

            for (int i = 1; i <= 5; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "lava_500_250_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }

        /// <summary>
        /// Last loading stage: the "f_" and "finv_" idle loops of 14 frames each and the 37-frame
        /// plantaCarnivora animation. The next call only sets the closing text.
        /// </summary>
        private void LoadParte_21(string rutaBase)
        {
            LoadingText("Loading... Var 5");
            SpriteSheetRuntime.SpriteSheet spritesheet;
            spritesheet = Game.Content.Load<SpriteSheetRuntime.SpriteSheet>("Plugemon/Spritesheet/varios5");

            for (int i = 1; i <= 14; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "f_parado_buclePrincipal_" + i.ToString());
            }

            for (int i = 1; i <= 14; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "finv_parado_buclePrincipal_" + i.ToString());
            }

            for (int i = 1; i <= 37; i++)
            {
                LoadTextureInDictionaryFromSpritesheet(spritesheet, "plantaCarnivora_" + i.ToString());
            }

            spritesheet.Texture.Dispose();
        }
    }
}
