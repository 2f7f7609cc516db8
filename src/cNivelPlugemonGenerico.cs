/*
 * Holds one level of a platform game drawn with XNA types, together with the per-type lists of its
 * elements, and computes the level's bounds from its wall list. The constructor registers the
 * level in the shared extended base and creates the sun, the master entry portal and the black
 * arrival overlay only if they are still null. Activate resets and reloads the level, moves
 * elements to the state saved in the latest registered checkpoint, places every character in the
 * base and freezes the king. Update then refreshes the active sectors, fades the overlay and
 * updates characters, enemies, scrolls, the portal and sectors, in that order, unless a help panel
 * is open.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public partial class cNivelPlugemonGenerico
    {
        /// <summary>
        /// Starting value of timeRecord; the plugemon and score records below start at 0.
        /// </summary>
        public const int DEFAULT_TIME_RECORD = 999999;
        public const int DEFAULT_PLUGEMON_RECORD = 0;
        public const int DEFAULT_SCORE_RECORD = 0;
        /// <summary>
        /// Per-type element capacities: 40 for most types, 130 for each adapted-platform size and
        /// for scrolls, shades and lights, and larger for items (240), torches (180) and
        /// decorations (540).
        /// </summary>
        private const int MAX_PERSONAJES = 40;
        private const int MAX_SUELOS = 40;
        private const int MAX_TECHOS = 40;
        private const int MAX_PAREDES = 40;
        private const int MAX_PLATAFORMAS_ADAPTADAS_250_125 = 130;
        private const int MAX_PLATAFORMAS_ADAPTADAS_500_125 = 130;
        private const int MAX_PLATAFORMAS_ADAPTADAS_500_250 = 130;
        private const int MAX_PLATAFORMAS_ADAPTADAS_500_500 = 130;
        private const int MAX_PLATAFORMAS_ADAPTADAS_500_1000 = 130;
        private const int MAX_PLATAFORMAS_ADAPTADAS_1000_500 = 130;
        private const int MAX_PLATAFORMAS_ADAPTADAS_1000_1000 = 130;
        private const int MAX_PLATAFORMAS_ADAPTADAS_1000_2000 = 130;
        private const int MAX_PLATAFORMAS_ADAPTADAS_2000_500 = 130;
        private const int MAX_PLATAFORMAS_ADAPTADAS_2000_1000 = 130;
        private const int MAX_PLATAFORMAS_TOTALES_500_500 = 200;
        private const int MAX_PORTALES = 40;
        private const int MAX_MUELLES = 60;
        private const int MAX_LANZALLAMAS = 40;
        private const int MAX_BOLAS_SALTARINAS = 40;
        private const int MAX_BOMBAS_PARACAIDAS = 40;
        private const int MAX_ENEMIGOS_1 = 40;
        private const int MAX_IMANES = 40;
        private const int MAX_ENCHUFES = 40;
        private const int MAX_ENCHUFES_SOBRECARGADORES = 40;
        private const int MAX_ENCHUFES_ESCLAVIZADORES = 40;
        private const int MAX_CANONES = 40;
        private const int MAX_BARRERAS_HORIZONTALES = 40;
        private const int MAX_BARRERAS_VERTICALES = 40;
        private const int MAX_BURBUJAS = 40;
        private const int MAX_BARRERAS_RAYOS = 40;
        private const int MAX_SIERRAS = 40;
        private const int MAX_PINCHOS = 40;
        private const int MAX_LISTA_AGUAS_POR_DETRAS = 90;
        private const int MAX_SCROLLS = 130;
        private const int MAX_DECOS = 540;
        private const int MAX_ANTORCHAS = 180;
        private const int MAX_ITEMS_PARA_RECOGER = 240;
        private const int MAX_CAJAS_AYUDA = 130;
        private const int MAX_PERSONAJES_FANT = 130;
        private const int MAX_CHECKPOINTS = 40;
        private const int MAX_SCROLLS_PRIMER_PLANO = 40;
        private const int MAX_GOD_RAYS = 40;
        private const int MAX_PLATAFORMAS_ADAPTADAS_MOVILES = 40;
        private const int MAX_BLOQUES_MOVILES_CUADRADOS = 40;
        private const int MAX_YUNQUES = 40;
        private const int MAX_OSCURECEDORES = 130;
        private const int MAX_ILUMINADORES = 130;
        public const string NO_PARAMETRO = "NO_PARAMETRO";

        /// <summary>
        /// Sequence number taken from INDICE_CLASE in the constructor, so each level built gets the
        /// next value of that counter.
        /// </summary>
        public int index;
        protected cBaseExtendida dBaseExtendida;
        /// <summary>
        /// Refers to the same object as dBaseExtendida, stored again under its base type for calls
        /// that only need cBase.
        /// </summary>
        protected cBase dBase;
        /// <summary>
        /// Filled by LoadFileDataIfNot before it is read, as ObtenerNumeroTotalDePlugemonsDelNivel
        /// does.
        /// </summary>
        private cNivel fileData;
        /// <summary>
        /// Count of items of kind "personaje" in the level file; recalculated from zero on each
        /// counting call.
        /// </summary>
        private int numPlugemonsTotal = 0;
        private cPersonajeConCola personajeRey;

        private int bloqueado = 1;

        /// <summary>
        /// Gates how often CalcularListaSectoresAUpdatearYDibujar rebuilds the active sector list;
        /// the list is rebuilt only when this timer reports zero.
        /// </summary>
        private cTimer temporizadorParaCalcularListaSectoresAUpdatearYDibujar;
        private int plugemonsRecord;
        private int scoreRecord;

        /// <summary>
        /// Sectors whose elements Update runs: either every sector of the base
        /// (MeterTodosLosSectoresEnListaDeSectores) or those within range of the camera.
        /// </summary>
        private List<cSectorNivel> listaSectoresNivelUpdateablesyDibujables = new List<cSectorNivel>();

        /// <summary>
        /// Walls that define the level bounds; each wall's Position2D is its centre and Scale2D its
        /// full size, so its edges lie at centre plus or minus half the scale.
        /// </summary>
        private List<cPlano3DPhy> listaMurosTotalParaCalcularLimitesEscenario = new List<cPlano3DPhy>();
        private List<cPlataformaEstatica> listaTotalPlataformas = new List<cPlataformaEstatica>();
        public List<cPlano3D> listaVegetacionPorDetrasDeMuros = new List<cPlano3D>();
        public List<cPlano3D> listaVegetacionPorDelanteDeMuros = new List<cPlano3D>();
        public List<cPlano3D> listaVegetacionMuyPorDelanteDeMuros = new List<cPlano3D>();
        public List<cPlano3D> listaObjetosBackLight = new List<cPlano3D>();

        private Vector2 fondoSolBasePosition = Vector2.Zero;

        private List<cFondoScrollVertical> listaScrollsS1DetrasDeSol = new List<cFondoScrollVertical>();
        private List<cFondoScrollVertical> listaScrollsS2DetrasDeSol = new List<cFondoScrollVertical>();
        private List<cFondoScrollVertical> listaScrollsS3DetrasDeSol = new List<cFondoScrollVertical>();
        private List<cFondoScrollVertical> listaScrollsGenericosDetrasDeSol = new List<cFondoScrollVertical>();
        private List<cFondoScrollVertical> listaScrollsGenericosDelanteDeSol = new List<cFondoScrollVertical>();

        /// <summary>
        /// Kept parallel by index to dinamic_listaPosicionesPersonajes: Activate places character i
        /// at position i.
        /// </summary>
        private List<cPersonajeConCola> dinamic_listaPersonajes = new List<cPersonajeConCola>();
        /// <summary>
        /// Returned by reference through DinamicListaPosicionesPersonajesActuales, so callers that
        /// change it change the positions Activate will use.
        /// </summary>
        private List<Vector2> dinamic_listaPosicionesPersonajes = new List<Vector2>();
        private List<cSuelo> dinamic_listaSuelos = new List<cSuelo>();
        private List<cPlano3DPhy> dinamic_listaTechos = new List<cPlano3DPhy>();
        private List<cPlano3DPhy> dinamic_listaParedes = new List<cPlano3DPhy>();

        private List<cPlataformaEstatica> dinamic_listaPlataformasAdaptadas_250_125 = new List<cPlataformaEstatica>();
        private List<cPlataformaEstatica> dinamic_listaPlataformasAdaptadas_500_125 = new List<cPlataformaEstatica>();
        private List<cPlataformaEstatica> dinamic_listaPlataformasAdaptadas_500_250 = new List<cPlataformaEstatica>();
        private List<cPlataformaEstatica> dinamic_listaPlataformasAdaptadas_500_500 = new List<cPlataformaEstatica>();
        private List<cPlataformaEstatica> dinamic_listaPlataformasAdaptadas_500_1000 = new List<cPlataformaEstatica>();

        private List<cPlataformaEstatica> dinamic_listaPlataformasAdaptadas_1000_500 = new List<cPlataformaEstatica>();
        private List<cPlataformaEstatica> dinamic_listaPlataformasAdaptadas_1000_1000 = new List<cPlataformaEstatica>();
        private List<cPlataformaEstatica> dinamic_listaPlataformasAdaptadas_1000_2000 = new List<cPlataformaEstatica>();
        private List<cPlataformaEstatica> dinamic_listaPlataformasAdaptadas_2000_500 = new List<cPlataformaEstatica>();
        private List<cPlataformaEstatica> dinamic_listaPlataformasAdaptadas_2000_1000 = new List<cPlataformaEstatica>();
        private List<cPlataformaEstatica> dinamic_listaPlataformasTotales_500_500 = new List<cPlataformaEstatica>();

        private List<cPortal> dinamic_listaPortales = new List<cPortal>();
        private List<cMuelle> dinamic_listaMuelles = new List<cMuelle>();
        private List<cLanzallamas> dinamic_listaLanzallamas = new List<cLanzallamas>();
        private List<cBolaSaltarina> dinamic_listaBolasSaltarinas = new List<cBolaSaltarina>();
        private List<cBombaParacaidas> dinamic_listaBombasParacaidas = new List<cBombaParacaidas>();
        private List<cEnemigo> dinamic_listaEnemigos1 = new List<cEnemigo>();
        private List<cIman> dinamic_listaImanes = new List<cIman>();
        private List<cEnchufe> dinamic_listaEnchufes = new List<cEnchufe>();
        private List<cEnchufeSobrecargador> dinamic_listaEnchufesSobrecargadores = new List<cEnchufeSobrecargador>();
        private List<cEnchufeEsclavizador> dinamic_listaEnchufesEsclavizadores = new List<cEnchufeEsclavizador>();
        private List<cCanon> dinamic_listaCanones = new List<cCanon>();

        private List<cBarreraHorizontal> dinamic_listaBarrerasHorizontales = new List<cBarreraHorizontal>();
        private List<cBarreraVertical> dinamic_listaBarrerasVerticales = new List<cBarreraVertical>();
        private List<cBurbuja> dinamic_listaBurbujas = new List<cBurbuja>();
        private List<cBarreraRayos> dinamic_listaBarrerasRayos = new List<cBarreraRayos>();
        private List<cSierra> dinamic_listaSierras = new List<cSierra>();
        private List<cPincho> dinamic_listaPinchos = new List<cPincho>();
        private List<cAgua> dinamic_listaAguasPorDetras = new List<cAgua>();
        private List<cFondoScrollVertical> dinamic_listaScrolls = new List<cFondoScrollVertical>();
        private List<cVegetacion> dinamic_listaDecos = new List<cVegetacion>();
        private List<cAntorcha> dinamic_listaAntorchas = new List<cAntorcha>();
        private List<cPlano3D> dinamic_listaOscurecedores = new List<cPlano3D>();
        private List<cPlano3D> dinamic_listaIluminadores = new List<cPlano3D>();
        private List<cItemParaRecoger> dinamic_listaItemsParaRecoger = new List<cItemParaRecoger>();
        private List<cCajaAyuda> dinamic_listaCajasAyuda = new List<cCajaAyuda>();
        private List<cPersonajeFant> dinamic_listaPersonajesFant = new List<cPersonajeFant>();
        private List<cCheckpoint> dinamic_listaCheckpoints = new List<cCheckpoint>();
        private List<cFondoScrollVertical> dinamic_listaScrollsEnPrimerPlano = new List<cFondoScrollVertical>();
        private List<cPlataformaMovil> dinamic_listaPlataformasMoviles = new List<cPlataformaMovil>();
        private List<cBloqueMovilCuadrado> dinamic_listaBloquesMovilesCuadrados = new List<cBloqueMovilCuadrado>();
        private List<cYunque> dinamic_listaYunques = new List<cYunque>();
        private List<cGodRay> dinamic_listaGodRays = new List<cGodRay>();

        /// <summary>
        /// Starts at DEFAULT_TIME_RECORD until a time is recorded.
        /// </summary>
        private int timeRecord = DEFAULT_TIME_RECORD;
        /// <summary>
        /// Stored as a range: X is the left bound and Y the right bound of the level.
        /// </summary>
        protected Vector2 horizontalLimit = Vector2.Zero;
        /// <summary>
        /// Also a range: X is the smallest wall edge in Y and Y the largest.
        /// </summary>
        protected Vector2 verticalLimit = Vector2.Zero;
        /// <summary>
        /// Prefix built in the constructor from the world count at that moment, e.g. 3 worlds
        /// registered gives "n3_".
        /// </summary>
        private string lp = "";
        public Vector2 PosicionBoton = Vector2.Zero;
        /// <summary>
        /// -1 means no world index has been assigned; it still passes the IndiceMundo &lt; 6 test
        /// in ObtenerNumeroTotalDePlugemonsDelNivel.
        /// </summary>
        public int IndiceMundo = -1;
        public int IndiceNivel = -1;
        private List<string> listaEnlaces = new List<string>();

        /// <summary>
        /// Gates the check that kills characters outside the level; ResetEspecial sets its time to
        /// 1.
        /// </summary>
        private cTimer temporizadorAntesDeComprobacionesEspeciales;
        /// <summary>
        /// Set by AvisarDeQueSeHaAcabadoAlgunaVez and never cleared in this code, so once true it
        /// stays true for the life of the object.
        /// </summary>
        private bool seHaAcabadoAlgunaVez = false;

        private List<string> listaSecNamesPortalesParaEnlazar = new List<string>();

        private List<string> listaSecNamesTriggersParaEnlazar = new List<string>();
        private List<Vector2> listaPosTriggersParaEnlazar = new List<Vector2>();
        private List<cTrigger.cTipo> listaTiposTriggersParaEnlazar = new List<cTrigger.cTipo>();
        private List<float> listaRotTriggersParaEnlazar = new List<float>();

        private List<string> listaSecNamesBarrerasHorizontalesParaEnlazar = new List<string>();
        private List<string> listaSecNamesBarrerasVerticalesParaEnlazar = new List<string>();
        private List<string> listaSecNamesBarrerasRayosParaEnlazar = new List<string>();

        public cNivelPlugemonGenerico(cBaseExtendida dBaseExtendida)
        {
            // Post-increments the counter so the next level constructed gets the following index.
            index = INDICE_CLASE;
            INDICE_CLASE++;

            this.dBaseExtendida = dBaseExtendida;
            this.dBase = dBaseExtendida;
            // The level adds itself to the base's level list; CalculateHorizontalLimitX reads back
            // from that list by position, so construction order matters.
            dBaseExtendida.ListaNivelesTotal.Add(this);
            lp = "n" + dBaseExtendida.ListaMundosTotal.Count.ToString() + "_";

            // Created only while still null, so an existing sun object is kept rather than
            // replaced when another level is built.
            if (FondoSol == null)
            {
                // Fading starts at 0, so the sun stays hidden until its fading is raised
                // elsewhere.
                FondoSol = new cPlano3DAnimado(dBase, "sol", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 9, true);
                FondoSol.Fading = 0f;
                FondoSol.DrawingDistance = 9999999f;//por ahora mientras haya fading no afecta la distancia
            }

            // Same check as the sun: an existing master portal is reused. It is flagged as a
            // start-of-game master portal and is positioned later, in Activate.
            if (portalMaestroEntradaAFase == null)
            {
                portalMaestroEntradaAFase = new cPortal(dBaseExtendida, cFondo.POSICIONATOMARPORCULO2D, true);
                portalMaestroEntradaAFase.DeInicioDePartida = true;
                portalMaestroEntradaAFase.Debug = true;
                portalMaestroEntradaAFase.Maestro = true;
            }

            // Both timers are created per level, unlike the objects guarded by null checks above.
            temporizadorAntesDeComprobacionesEspeciales = new cTimer(dBase);
            temporizadorParaCalcularListaSectoresAUpdatearYDibujar = new cTimer(dBase);

            // The black overlay is created once and later set to full fading when sectors are
            // loaded, then faded out in Update.
            if (fondoNegroLlegadaANivel == null)
            {
                fondoNegroLlegadaANivel = new cFondo(dBase, "texturaNegro", new Vector2(512f, -384f), new Vector2(2000f), cPrefijo.cTipoPrefijo.SinPrefijos);
            }
        }

        /// <summary>
        /// True once the arrival overlay has faded completely; while any fading remains it returns
        /// false.
        /// </summary>
        public bool FondoNegroInvisible
        {
            get { return fondoNegroLlegadaANivel.Fading <= 0f; }
        }

        public void AvisarDeQueSeHaAcabadoAlgunaVez()
        {
            this.seHaAcabadoAlgunaVez = true;
        }

        public bool SeHaAcabadoAlgunaVez
        {
            get { return seHaAcabadoAlgunaVez; }
        }

        /// <summary>
        /// Walks every item of the level file and counts those matching "personaje"; the count is
        /// reset to 0 first, so repeated calls do not accumulate.
        /// </summary>
        public void ObtenerNumeroTotalDePlugemonsDelNivel()
        {
            if (IndiceMundo < 6)//el ultimo mundo no se manda notificar asi que no tiene sentido guardar la info
            {
                LoadFileDataIfNot();
                numPlugemonsTotal = 0;
                for (int i = 0; i < fileData.NumItems; i++)
                {
                    if (fileData.EsEsteItem(i, "personaje"))
                    {
                        numPlugemonsTotal++;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the master portal back on as a start-of-game portal at full light and gives it a
        /// light whose last factor is random between 11 and 22 (22 × (0.5 + 0.5 × r), r in [0, 1)).
        /// </summary>
        public void ActivarPortalDeEntradaAFase()
        {
            portalMaestroEntradaAFase.DeInicioDePartida = true;
            portalMaestroEntradaAFase.Activar("ActivarPortalDeEntradaAFase");
            portalMaestroEntradaAFase.LuzMaxima = 1f;

            dBaseExtendida.ActivarLuz(portalMaestroEntradaAFase, 200f * Vector2.One, 310f * Vector2.One, Vector2.Zero
                , Color.LightYellow, "2"
                , 0.8f, 1f, 999999f, 22f * (0.5f + 0.5f * (float)dBase.Random.NextDouble()), true);
            // Appends the portal to the backlight list; each call appends it again, so repeated
            // activations give repeated entries.
            listaObjetosBackLight.Add(portalMaestroEntradaAFase);
        }

        /// <summary>
        /// Passes the king character to the portal; PersonajeRey must already be set, as Activate
        /// requires too.
        /// </summary>
        public void ForzarPersonajeEnPortalDeEntradaAFase()
        {
            portalMaestroEntradaAFase.ForzarPersonajeEnPortalDeEntradaAFase(this.PersonajeRey);
        }

        public void OcultarPortalDeEntradaAFase()
        {
            portalMaestroEntradaAFase.Desactivar();
        }

        /// <summary>
        /// Adds up the Count of every dinamic_ list into a local total; the character position list
        /// is counted alongside the characters themselves.
        /// </summary>
        private void CalcularSumaDeComponentes()
        {
            int aux = 0;
            aux += dinamic_listaPersonajes.Count;
            aux += dinamic_listaPosicionesPersonajes.Count;
            aux += dinamic_listaSuelos.Count;
            aux += dinamic_listaTechos.Count;
            aux += dinamic_listaParedes.Count;
            aux += dinamic_listaPlataformasAdaptadas_250_125.Count;
            aux += dinamic_listaPlataformasAdaptadas_500_125.Count;
            aux += dinamic_listaPlataformasAdaptadas_500_250.Count;
            aux += dinamic_listaPlataformasAdaptadas_500_500.Count;
            aux += dinamic_listaPlataformasAdaptadas_500_1000.Count;
            aux += dinamic_listaPlataformasAdaptadas_1000_500.Count;
            aux += dinamic_listaPlataformasAdaptadas_1000_1000.Count;
            aux += dinamic_listaPlataformasAdaptadas_1000_2000.Count;
            aux += dinamic_listaPlataformasAdaptadas_2000_500.Count;
            aux += dinamic_listaPlataformasAdaptadas_2000_1000.Count;
            aux += dinamic_listaPlataformasTotales_500_500.Count;
            aux += dinamic_listaPortales.Count;
            aux += dinamic_listaMuelles.Count;
            aux += dinamic_listaLanzallamas.Count;
            aux += dinamic_listaBolasSaltarinas.Count;
            aux += dinamic_listaBombasParacaidas.Count;
            aux += dinamic_listaEnemigos1.Count;
            aux += dinamic_listaImanes.Count;
            aux += dinamic_listaEnchufes.Count;
            aux += dinamic_listaEnchufesSobrecargadores.Count;
            aux += dinamic_listaEnchufesEsclavizadores.Count;
            aux += dinamic_listaCanones.Count;
            aux += dinamic_listaBarrerasHorizontales.Count;
            aux += dinamic_listaBarrerasVerticales.Count;
            aux += dinamic_listaBurbujas.Count;
            aux += dinamic_listaBarrerasRayos.Count;
            aux += dinamic_listaSierras.Count;
            aux += dinamic_listaPinchos.Count;
            aux += dinamic_listaAguasPorDetras.Count;
            aux += dinamic_listaScrolls.Count;
            aux += dinamic_listaDecos.Count;
            aux += dinamic_listaAntorchas.Count;
            aux += dinamic_listaOscurecedores.Count;
            aux += dinamic_listaIluminadores.Count;
            aux += dinamic_listaItemsParaRecoger.Count;
            aux += dinamic_listaCajasAyuda.Count;
            aux += dinamic_listaPersonajesFant.Count;
            aux += dinamic_listaCheckpoints.Count;
            aux += dinamic_listaScrollsEnPrimerPlano.Count;
            aux += dinamic_listaPlataformasMoviles.Count;
            aux += dinamic_listaBloquesMovilesCuadrados.Count;
            aux += dinamic_listaYunques.Count;
            aux += dinamic_listaGodRays.Count;
        }

        /// <summary>
        /// Empty hook that derived levels override to load their own content.
        /// </summary>
        protected virtual void LoadContents()
        {

        }

        /// <summary>
        /// Calls Esclavizar on every character of the level; Activate calls it as its last step
        /// before clearing memory.
        /// </summary>
        public void EsclavizarPlugemons()
        {
            for (int i = 0; i < dinamic_listaPersonajes.Count; i++)
            {
                dinamic_listaPersonajes[i].Esclavizar();
            }
        }

        public List<Vector2> DinamicListaPosicionesPersonajesActuales
        {
            get { return dinamic_listaPosicionesPersonajes;}
        }

        /// <summary>
        /// Works through the slaving plugs, not the characters: each plug releases its plugemon, so
        /// characters not held by a plug are not touched here.
        /// </summary>
        public void DesesclavizarPlugemons()
        {
            for (int i = 0; i < dinamic_listaEnchufesEsclavizadores.Count; i++)
            {
                dinamic_listaEnchufesEsclavizadores[i].DesesclavizarPlugemon();
            }
        }

        /// <summary>
        /// Activates every portal in the dynamic list; the master entry portal is not in this list
        /// and is handled separately.
        /// </summary>
        public void ActivarPortales()
        {
            for (int i = 0; i < dinamic_listaPortales.Count; i++)
            {
                dinamic_listaPortales[i].Activar("ActivarPortales");
            }
        }

        /// <summary>
        /// Links in one direction only: the portal at ind2 is added to ind1's links, not the
        /// reverse. Both indices must be valid positions in dinamic_listaPortales or the list
        /// indexer throws.
        /// </summary>
        protected void LinkPortals(int ind1, int ind2)//funcion de creacion de niveles
        {
            dinamic_listaPortales[ind1].AddLinkedPortal(dinamic_listaPortales[ind2]);
        }

        /// <summary>
        /// Same one-way link for portals held directly, which need not be in dinamic_listaPortales.
        /// </summary>
        protected void LinkPortals(cPortal P1, cPortal P2)//funcion de creacion de niveles
        {
            P1.AddLinkedPortal(P2);
        }

        public Vector2 HorizontalLimit
        {
            get { return horizontalLimit; }
        }

        public Vector2 VerticalLimit
        {
            get { return verticalLimit; }
        }

        private void CalculateHorizontalLimitX()
        {
            if (dBaseExtendida.ListaNivelesTotal.Count > 1)
            {
                // Count - 2 is the level registered just before the newest one; its rightmost wall
                // edge includes half the wall width.
                float f = dBaseExtendida.ListaNivelesTotal[dBaseExtendida.ListaNivelesTotal.Count - 2].GetMuroFijoMasALaDerecha(true);
                horizontalLimit.X = f;
            }
            horizontalLimit.X = 0f;

        }



        /// <summary>
        /// Right bound is the largest wall centre X, without half width; vertical bounds are the
        /// extreme wall edges in Y. With walls spanning Y 100 to 600 the span is 500, under 1000,
        /// so the top becomes 1600.
        /// </summary>
        private void CalculateHorizontalLimitYAndVerticalLimit()
        {
            horizontalLimit.Y = GetMuroFijoMasALaDerecha(false);

            // Starts the minimum search at 999999; with no walls the bound keeps that value.
            verticalLimit.X = 999999f;
            for (int i = 0; i < listaMurosTotalParaCalcularLimitesEscenario.Count; i++)
            {
                float f = listaMurosTotalParaCalcularLimitesEscenario[i].Position2D.Y - 0.5f * listaMurosTotalParaCalcularLimitesEscenario[i].Scale2D.Y;
                if (f < verticalLimit.X)
                {
                    verticalLimit.X = f;
                }
            }
            // Starts the maximum search at -999999; with no walls the span is negative, so the
            // widening step below adds 1000 and gives -998999.
            verticalLimit.Y = -999999f;
            for (int i = 0; i < listaMurosTotalParaCalcularLimitesEscenario.Count; i++)
            {
                float f = listaMurosTotalParaCalcularLimitesEscenario[i].Position2D.Y + 0.5f * listaMurosTotalParaCalcularLimitesEscenario[i].Scale2D.Y;
                if (f > verticalLimit.Y)
                {
                    verticalLimit.Y = f;
                }
            }

            // Spans under 1000 are widened by adding 1000 to the upper bound, not set to exactly
            // 1000: a 400-wide level becomes 1400 wide.
            if (horizontalLimit.Y - horizontalLimit.X < 1000f)
            {
                horizontalLimit.X = horizontalLimit.X - 0f;
                horizontalLimit.Y = horizontalLimit.Y + 1000f;
            }

            if (verticalLimit.Y - verticalLimit.X < 1000f)
            {
                verticalLimit.Y = verticalLimit.Y + 1000f;
            }



        }

        /// <summary>
        /// Returns the largest X among walls: centre X when incluyendoEscala is false, right edge
        /// when true. A wall at X 300 with width 200 gives 300 or 400. With no walls it returns
        /// -999999.
        /// </summary>
        public float GetMuroFijoMasALaDerecha(bool incluyendoEscala)
        {
            float maxX = -1 * 999999f;
            for (int i = 0; i < listaMurosTotalParaCalcularLimitesEscenario.Count; i++)
            {
                float f = listaMurosTotalParaCalcularLimitesEscenario[i].Position2D.X;
                if (incluyendoEscala)
                {
                    f = listaMurosTotalParaCalcularLimitesEscenario[i].Position2D.X + 0.5f * listaMurosTotalParaCalcularLimitesEscenario[i].Scale2D.X;
                }
                if (f > maxX)
                {
                    maxX = f;
                }
            }
            return maxX;
        }

        /// <summary>
        /// Marks every registered checkpoint as registered again, then restores state from the last
        /// one in the list: character start positions, enemy positions and collected items.
        /// </summary>
        private void ObtenerPosicionesFinalesDePersonajesTeniendoEnCuentaCheckpoints()
        {
            for (int i = 0; i < dBaseExtendida.ListaCheckpointsRegistrados.Count; i++)
            {
                dBaseExtendida.ListaCheckpointsRegistrados[i].ForzarRegistrado();
            }
            if (dBaseExtendida.ListaCheckpointsRegistrados.Count > 0)
            {
                // The last registered checkpoint is taken as the latest one reached.
                cCheckpoint c = dBaseExtendida.ListaCheckpointsRegistrados[dBaseExtendida.ListaCheckpointsRegistrados.Count - 1];

                for (int i = 0; i < dinamic_listaPersonajes.Count; i++)
                {
                    // Assigns through the indexer, so the position list must already hold one
                    // entry per character, and the checkpoint at least as many entries as this
                    // level has characters, enemies and items; otherwise the indexer throws.
                    this.dinamic_listaPosicionesPersonajes[i] = c.ListaPosicionesPersonajes[i];
                }
                for (int i = 0; i < dinamic_listaEnemigos1.Count; i++)
                {
                    dinamic_listaEnemigos1[i].Position2D = c.ListaPosicionesEnemigos[i];
                }
                for (int i = 0; i < dinamic_listaItemsParaRecoger.Count; i++)
                {
                    // Only items flagged true are captured; items flagged false are left as the
                    // reset made them.
                    if (c.ListaEstadoItemsARecoger[i])
                    {
                        dinamic_listaItemsParaRecoger[i].Capturar();
                    }
                }


            }


        }

        /// <summary>
        /// Order matters: Reset and LoadAndReactivateAll rebuild the lists, the checkpoint pass
        /// then overwrites positions, and only after that are characters placed and registered in
        /// the base.
        /// </summary>
        public void Activate(bool resetCheckpoints)
        {
            this.Reset(resetCheckpoints);
            this.LoadAndReactivateAll(resetCheckpoints);

            ObtenerPosicionesFinalesDePersonajesTeniendoEnCuentaCheckpoints();

            // The base's character list is emptied first so characters from a previous activation
            // are not registered twice.
            dBaseExtendida.LimpiarListaPersonajes();
            for (int i = 0; i < dinamic_listaPersonajes.Count; i++)
            {
                dinamic_listaPersonajes[i].Position2D = dinamic_listaPosicionesPersonajes[i];
                dinamic_listaPersonajes[i].LanzarConEspejoAleatorio(Vector2.UnitY, 20f, true, 9f, Vector2.Zero);

                dBaseExtendida.AddPersonaje(dinamic_listaPersonajes[i]);
            }

            // The king is launched like the others but hidden and frozen, becomes the selected
            // character, and the master portal is moved onto it.
            this.PersonajeRey.LanzarConEspejoAleatorio(Vector2.UnitY, 20f, true, 9f, Vector2.Zero);
            this.PersonajeRey.DrawingEnabled = false;
            this.PersonajeRey.ActivarCongelamientoExterno();
            dBaseExtendida.IndicePersonajeSeleccionado = PersonajeRey.index;
            portalMaestroEntradaAFase.Position2D = PersonajeRey.Position2D;

            EsclavizarPlugemons();

            dBase.VaciarGC();
        }

        /// <summary>
        /// Sets the out-of-level check timer to 1, which changes when that check in Update next
        /// runs.
        /// </summary>
        public void ResetEspecial()
        {
            temporizadorAntesDeComprobacionesEspeciales.ActualTime = 1f;
        }

        /// <summary>
        /// Makes every sector active at once, sets the rebuild timer to 0 and makes the black
        /// overlay fully opaque so Update can fade it out.
        /// </summary>
        private void MeterTodosLosSectoresEnListaDeSectores()
        {
            listaSectoresNivelUpdateablesyDibujables.Clear();
            temporizadorParaCalcularListaSectoresAUpdatearYDibujar.ActualTime = 0f;
            for (int i = 0; i < dBase.ListaSectoresNivelTotales.Count; i++)
            {
                listaSectoresNivelUpdateablesyDibujables.Add(dBase.ListaSectoresNivelTotales[i]);
            }
            fondoNegroLlegadaANivel.Fading = 1f;
        }

        /// <summary>
        /// Rebuilds the active sector list only when its timer reports zero; the timer is updated
        /// on every call either way.
        /// </summary>
        private void CalcularListaSectoresAUpdatearYDibujar()
        {
            if (temporizadorParaCalcularListaSectoresAUpdatearYDibujar.GetZero())
            {
                listaSectoresNivelUpdateablesyDibujables.Clear();
                // Uses only X and Y of the camera target, so distance is measured in the 2D plane
                // of the level.
                Vector2 mcLookAt = new Vector2(dBaseExtendida.ActualDrawingCamera.LookAt.X, dBaseExtendida.ActualDrawingCamera.LookAt.Y);
                for (int i = 0; i < dBase.ListaSectoresNivelTotales.Count; i++)
                {
                    // A sector is kept when its middle point is within 999999 units of the camera
                    // target.
                    if (Vector2.Distance(mcLookAt, dBase.ListaSectoresNivelTotales[i].PuntoIntermedio) < 999999f)
                    {
                        listaSectoresNivelUpdateablesyDibujables.Add(dBase.ListaSectoresNivelTotales[i]);
                    }
                }
            }
            temporizadorParaCalcularListaSectoresAUpdatearYDibujar.Update();
        }
        /// <summary>
        /// Sector selection and gathering of sector objects run on every call; everything else,
        /// including the fade and all element updates, is skipped while any help is active.
        /// </summary>
        public void Update(bool moviendo)
        {
            // Marks this level as the current one in the base before anything else reads it.
            dBaseExtendida.NivelActual = this;

            CalcularListaSectoresAUpdatearYDibujar();

            MeterTodosLosObjetosDelSectorEnListaObjetos3D();

            if (!dBaseExtendida.AlgunaAyudaActivada)
            {
                // Lowers the overlay's fading by 1 per call, so from the full value set when
                // sectors are loaded it clears in one update.
                fondoNegroLlegadaANivel.DecrementarFading(1f);

                // The sun is pinned to its base position only while it is visible.
                if (FondoSol.Fading > 0f)
                {
                    FondoSol.Position2D = fondoSolBasePosition;
                }

                //este orden de update facilitara mejor la colliosion perfecta entregistro de listas en plataformas moviles
                for (int i = 0; i < dinamic_listaPersonajes.Count; i++)
                {
                    // Characters update first, then enemies, then the scroll list.
                    dinamic_listaPersonajes[i].UpdateElemento();
                }
                for (int i = 0; i < dinamic_listaEnemigos1.Count; i++)
                {
                    dinamic_listaEnemigos1[i].UpdateElemento();
                }
                for (int i = 0; i < dinamic_listaScrolls.Count; i++)
                {
                    dinamic_listaScrolls[i].UpdateElemento();
                }
                for (int i = 0; i < dinamic_listaScrolls.Count; i++)
                {
                    dinamic_listaScrolls[i].UpdateElemento();
                }
                // The master portal is updated on its own because it is not in any sector or
                // portal list.
                portalMaestroEntradaAFase.UpdateElemento();
                for (int i = 0; i < listaSectoresNivelUpdateablesyDibujables.Count; i++)
                {
                    listaSectoresNivelUpdateablesyDibujables[i].UpdateElementos();
                }

                GestionarIluminacion2D();

                // The out-of-level kill check runs only when its timer reports zero; the timer is
                // updated right after whatever the result.
                if (temporizadorAntesDeComprobacionesEspeciales.GetZero())
                {
                    ComprobarSiLosPersonajesActivosEstanDentroDelNivelYSinoMatar();
                }

                temporizadorAntesDeComprobacionesEspeciales.Update();

                // Runs every update with the moviendo flag passed in by the caller.
                ComprobarSiElReyEstaSoloEnElNivelYHayQueDejarDeSobrecargarlo(moviendo);

                // Hook for level-specific logic, called last so it sees the updated state of every
                // element.
                UpdateExtended();
            }
        }

        /// <summary>
        /// Updates the base's 2D lighting, then its wind.
        /// </summary>
        private void GestionarIluminacion2D()
        {
            dBaseExtendida.UpdateManejadorIluminacion2D();
            dBaseExtendida.UpdateManejadorViento();
        }

        /// <summary>
        /// Delegates to the base, passing this level so it can test the characters against it.
        /// </summary>
        private void ComprobarSiLosPersonajesActivosEstanDentroDelNivelYSinoMatar()
        {
            dBaseExtendida.ComprobarSiLosPersonajesActivosEstanDentroDelNivelYSinoMatar(this);
        }

    }
}
