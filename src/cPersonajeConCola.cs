/*
 * Drives one playable character, the king or a plugmon, as a per-frame state machine over a
 * Farseer circle body. UpdateElemento reads input, runs pre-switch housekeeping, dispatches on the
 * current cEstado, then advances animations, timers, moving-platform transport and stuck-in-air
 * detection. Outside code changes state through Matar, Lanzar, Sobrecargar, Esclavizar, Liberar
 * and Enganchar. Physics collision callbacks reset jump counters, record platform friction and
 * anchor the character to moving platforms. The active animation container supplies the body
 * texture each frame, and the tail, selection indicator, overcharge glow and death sprite are
 * updated and drawn alongside it.
 */
using Microsoft.Xna.Framework;
using System;
using FarseerPhysics.Dynamics;
using SistemaFenlerexNamespace;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// The character is both a physics body and a drawable plane. Most behaviour runs through
    /// UpdateElemento, which the base class is expected to call once per frame.
    /// UpdatePositionExtended then places the attached sprites using the position that the physics
    /// body produced.
    /// </summary>
    public class cPersonajeConCola : cPlano3DPhy
    {
        /// <summary>
        /// States dispatched by the switch in UpdateElemento. enganchado and enganchadoNoBloqueante
        /// have no case there, so in those states only the shared pre-switch and post-switch steps
        /// run. The six death states (cortado through ahogado) make up Muriendo, and each has its
        /// own Gestionar handler that ends by moving to muerto.
        /// </summary>
        public enum cEstado
        {
            sobrecargando,
            sobrecargaTemporal,
            esclavizado,
            congeladoEnPortalDeEntrada,
            muerto,
            liberado,
            cortado,
            pinchado,
            quemado,
            explotado,
            electrocutado,
            ahogado,
            enganchado,
            enganchadoNoBloqueante,
            paradoNoSeleccionado,
            paradoSeleccionado,
            saltando
        }

        /// <summary>
        /// Sub-state used only while standing unselected. It picks between the idle animations, the
        /// scared reaction and the looking reaction that follows the selected character's jump.
        /// </summary>
        private enum cEstadoParado
        {
            normal,
            asustado,
            mirando
        }

        /// <summary>
        /// Animation requests that ActivarAnimacion maps onto the P or R container fields depending
        /// on Rey. Some entries have a case in only one branch: esclavizado exists only for
        /// plugmon, and the two overcharge entries exist only for the king.
        /// </summary>
        private enum cTipoAnimacion
        {
            sobrecargando,
            sobrecargaTemporal,
            esclavizado,
            andando,
            paradoSeleccionado,
            paradoAsustado,
            paradoMirando,
            paradoBuclePrincipal,
            paradoParpadeo1,
            paradoParpadeo2,
            saltando,
            ardiendo,
            electrocutando,
            ahogando
        }

        /// <summary>
        /// Death causes accepted by Matar and MatarPorCojones. Each value selects one of the
        /// private methods that sets the matching dying state.
        /// </summary>
        public enum cTipoMuerte
        {
            electrocutar,
            ahogar,
            quemar,
            pinchar,
            cortar,
            explotar
        }

        //constantes
        private const bool DOBLE_SALTO_PERMITIDO = false;
        /// <summary>
        /// PuedeSobrecargar is true only once cantidadPoderSobreCargador reaches this count. Only
        /// the king's counter grows, through IncrementarPoderSobrecargador.
        /// </summary>
        private const int CANTIDAD_MINIMA_PARA_PODER_SOBRECARGAR = 4;
        /// <summary>
        /// Clamp, in both directions, for the carried ground momentum in
        /// ultimaVelocidadXParaFriccionPlataformas, applied in GestionarFricciones.
        /// </summary>
        private const float MAX_FRICCION_PARA_PLATAFORMAS = 40;
        /// <summary>
        /// Used twice: as the factor that turns airborne X velocity into carried momentum (300
        /// gives 15), and as the per-millisecond decay of that momentum toward zero on the ground.
        /// </summary>
        private const float VELOCIDAD_ANULACION_FRICCION = 0.05f;
        /// <summary>
        /// Hard cap on ground X speed, applied at the end of GestionarFricciones and scaling the
        /// walking acceleration in MoverHorizontalmenteParado.
        /// </summary>
        public const float VELOCIDAD_MAXIMA_PERSONAJE_EN_SUELO = 540;
        private const float VALOR_MOVIMIENTO_HORIZONTAL_PARADO_DEFAULT = 540;
        /// <summary>
        /// Smallest stick magnitude used for walking; any nonzero stick X smaller than this is
        /// raised to it, keeping its sign, so a slight tilt still walks.
        /// </summary>
        public const float MOVIMIENTO_HORIZONTAL_EN_SUELO_MINIMO = 0.22f;
        /// <summary>
        /// Lanzar multiplies the launch power by this, so Saltar's power of 300 becomes a speed of
        /// 1200 along the launch direction.
        /// </summary>
        public const float FUERZA_LANZAMIENTO = 4;
        /// <summary>
        /// Divisor for porcentajePoderTiroActual: a poderTiro of 300 gives 0.75.
        /// </summary>
        public const int MAX_PODER_TIRO = 400;
        /// <summary>
        /// Vertical speed below which the character counts as resting. Landing detection in the
        /// saltando state, stuck-in-air detection and the free-fall check in
        /// CongelarHorizontalmente all use it.
        /// </summary>
        public const int MIN_VELOCIDAD_PARA_DETECTAR_CAIDA = 4;
        public const int MIN_PODER_TIRO = 90;
        public const float VALOR_MOVIMIENTO_HORIZONTAL_AEREO_DEFAULT = 9;
        public const float VALOR_MOVIMIENTO_HORIZONTAL_AEREO_MUELLE = 24;
        public const float VALOR_MOVIMIENTO_HORIZONTAL_AEREO_BURBUJA = 24;
        public const float VALOR_MOVIMIENTO_HORIZONTAL_AEREO_CANON = 24;
        public const float VALOR_MOVIMIENTO_HORIZONTAL_AEREO_IMAN = 24;
        public const float VALOR_MOVIMIENTO_HORIZONTAL_AEREO_ENCHUFE = 24;
        public const float VALOR_MOVIMIENTO_HORIZONTAL_AEREO_AL_SALIR_DE_NAVE = 24;
        /// <summary>
        /// Jump cooldown loaded into temporizadorAntesDePoderVolverASaltar by Saltar.
        /// MoverHorizontalmenteParado also loads it into the jump-animation timer while walking.
        /// </summary>
        private const float tiempoAntesDePoderVolverASaltar = 0.25f;
        /// <summary>
        /// Milliseconds that contadorParadoSeleccionado must exceed before the selection indicator
        /// fades in, and only when the level has more than one character.
        /// </summary>
        private const float tiempoParadoSeleccionadoParaMostrarIndicadorDeSeleccion = 2000;
        /// <summary>
        /// Zero seconds, so in CongelarHorizontalmente the first frame of fast vertical movement
        /// while standing already forces a launch into the saltando state.
        /// </summary>
        private const float tiempoAntesDeForzarVolandoPorCaidaLibre = 0f; // En segundos
        /// <summary>
        /// Milliseconds the airborne character may keep an almost constant, near-zero vertical
        /// speed before ProteccionesYGestionesParte2 treats it as landed.
        /// </summary>
        private const float TIEMPO_MAXIMO_EN_VELOCIDAD_IDENTICA = 250;
        /// <summary>
        /// Largest per-frame change in vertical speed that still counts as "identical" for the
        /// stuck-in-air check.
        /// </summary>
        private const float DIFERENCIAL_VELOCIDAD_IDENTICA_MAXIMO = 0.1f; //Para evitar soluciones de continuidad

        /// <summary>
        /// Shared across all instances and incremented by each constructor, so every character gets
        /// a distinct index. That index identifies the selected character and separates the parked
        /// positions.
        /// </summary>
        static int INDICE_CLASE;

        //posiciones de cada estado
        private Vector2 posicionCuandoElectrocutado = Vector2.Zero;
        /// <summary>
        /// Death positions recorded by the Matar paths. GestionarElectrocucion pins the body to
        /// posicionCuandoElectrocutado, while the cut, explode and spike positions are passed to
        /// the fragment manager.
        /// </summary>
        private Vector2 posicionCuandoCortado = Vector2.Zero;
        private Vector2 posicionCuandoQuemado = Vector2.Zero;
        private Vector2 posicionCuandoAhogado = Vector2.Zero;
        private Vector2 posicionCuandoExplotado = Vector2.Zero;
        private Vector2 posicionCuandoPinchado = Vector2.Zero;

        /// <summary>
        /// Per-frame input flags. ComprobarInput clears and rereads them at the start of each
        /// update. volando marks a launch that should not yet count as a landing; veniaDeSaltar is
        /// cleared again in ProteccionesYGestionesParte2.
        /// </summary>
        private bool seEstaPulsandoEsteFrame,
            seEstabaPulsandoElFrameAnterior,
            moviendoHaciaIzquierda,
            moviendoHaciaDerecha,
            enSubmarino,
            rey,
            volando,
            permitirDobleSalto,
            veniaDeSaltar;

        /// <summary>
        /// Public flag that Reset clears to false.
        /// </summary>
        public bool MontadoEnAlgo;

        /// <summary>
        /// Time loaded into temporizadorSaltando by PrepararSaltoIncremental, which bounds how long
        /// SaltarUnaVezEnElAire can keep boosting.
        /// </summary>
        private float tiempoSaltando = 0.2f;
        public int index;

        private cBaseExtendida dBaseExtendida;
        /// <summary>
        /// Current state. It changes only through CambiarEstado. Reset sets the starting state:
        /// paradoNoSeleccionado for the king, esclavizado for a plugmon.
        /// </summary>
        private cEstado estado = cEstado.paradoNoSeleccionado;
        /// <summary>
        /// Idle sub-state. GestionarEstadoParadoNoSeleccionado reads and updates it.
        /// </summary>
        private cEstadoParado estadoParado;
        private cColaAnimada cola;
        /// <summary>
        /// Launch power SaltarUnaVezEnElAire uses for each extra in-air push.
        /// </summary>
        private float valorMaximoSaltoIncremental = 180;
        /// <summary>
        /// Set by every Lanzar call and read by MoverHorizontalmenteEnElAire as the per-millisecond
        /// air steering strength. Different launch sources pass different values.
        /// </summary>
        private float velocidadHorizontalEnElAire = VALOR_MOVIMIENTO_HORIZONTAL_AEREO_DEFAULT;
        private float pSca = 1;
        private bool esconderCola;
        private bool haEmpezadoASobrecargar;
        private bool InhabilitarInput;
        private bool mostrarFondoPoderSobrecargador = true;
        /// <summary>
        /// Anchor position for CongelarTotalmente. Every path into a fully frozen state
        /// (overcharging, temporary overcharge, portal freeze) stores the current position here
        /// first, so the character stays where it stopped.
        /// </summary>
        private Vector2 UltimaPosicionCuandoParadoNoSeleccionado = Vector2.Zero;

        /// <summary>
        /// Runs only during a temporary overcharge. While it is nonzero EnSobrecargaTemporal is
        /// true; reaching zero lets the sobrecargaTemporal state return to standing.
        /// </summary>
        private cTimer temporizadorSobrecargaTemporal;
        /// <summary>
        /// Collected overcharge power. Reset sets it to zero, and PuedeSobrecargar compares it
        /// against CANTIDAD_MINIMA_PARA_PODER_SOBRECARGAR.
        /// </summary>
        private int cantidadPoderSobreCargador;
        private cPlano3DAnimado fondoPoderSobrecargador;
        /// <summary>
        /// Jumps made since the last platform contact. Saltar allows at most two and blocks a held
        /// press after the first. The collision handler and ResetearContadorSaltos set it back to
        /// zero.
        /// </summary>
        private int numSaltosAntesDeTocarSuelo;
        private cTimer temporizadorAntesDePoderVolverASaltar;
        private cTimer temporizadorAntesDePoderVolverAnimacionSalto;
        private float contadorTiempoEnEstadoSaltando;
        private float contadorParadoSeleccionado;
        private cTimer temporizadorFriccionPlataformas;
        private float tiempoFriccionPlataformas = 0.5f;
        /// <summary>
        /// Carried horizontal ground momentum. It is seeded from air speed while jumping and from
        /// walking input, clamped to ±40, and decays toward zero in GestionarFricciones.
        /// </summary>
        private float ultimaVelocidadXParaFriccionPlataformas;
        /// <summary>
        /// Scratch vector for the moving-platform transport in ProteccionesYGestionesParte2.
        /// </summary>
        private Vector2 posEnPlataformaMovil;

        /// <summary>
        /// Frame-rate argument for contenedorDeAnimaciones.UpdateUntilEnd.
        /// ProteccionesYGestionesParte1 resets it to 24 each frame, and later steps in the same
        /// frame may override it.
        /// </summary>
        private float velocidadAnimacion = 24;

        public bool DrawingEnabled = true;

        public string prefijo = "p_"; // Prefijo para nombres de recursos
        /// <summary>
        /// Ratio of poderTiro to MAX_PODER_TIRO, recomputed at the end of every update.
        /// </summary>
        private float porcentajePoderTiroActual = 1.0f; // Calculado en ProteccionesYGestionesParte2


        /// <summary>
        /// Launch power read by Saltar. Callers set it just before jumping (300 in
        /// GestionarControlParado and DejarDeSobrecargar), and Lanzar sets it back to zero after
        /// use.
        /// </summary>
        private float poderTiro;
        /// <summary>
        /// Off-screen parking spot for dead, dying or freed bodies. The constructor replaces it
        /// with a point whose Y depends on index, so parked characters do not overlap.
        /// </summary>
        private Vector2 posicionDesactivado = cFondo.POSICIONATOMARPORCULO2D;
        /// <summary>
        /// The animation currently playing. ActivarAnimacion swaps it, AnimacionActualTerminada
        /// reads its end state, and each frame its texture name is copied onto the body.
        /// </summary>
        private cFondoAnimado contenedorDeAnimaciones;
        private string texturaContenedorAnimaciones;
        private cFondoAnimado animacionEsclavizadoP;
        private cFondoAnimado animacionAndandoP;
        private cFondoAnimado animacionParadoSeleccionadoP;
        private cFondoAnimado animacionParadoAsustadoP;
        private cFondoAnimado animacionParadoMirandoP;
        private cFondoAnimado animacionParadoBuclePrincipalP;
        private cFondoAnimado animacionParadoParpadeo1P;
        private cFondoAnimado animacionParadoParpadeo2P;
        private cFondoAnimado animacionSaltandoP;
        private cFondoAnimado animacionArdiendoP;
        private cFondoAnimado animacionAhogandoP;
        private cFondoAnimado animacionElectrocutandoP;
        private cFondoAnimado animacionSobrecargandoR;
        private cFondoAnimado animacionSobrecargaTemporalR;
        private cFondoAnimado animacionAndandoR;
        private cFondoAnimado animacionParadoSeleccionadoR;
        private cFondoAnimado animacionParadoAsustadoR;
        private cFondoAnimado animacionParadoMirandoR;
        private cFondoAnimado animacionParadoBuclePrincipalR;
        private cFondoAnimado animacionParadoParpadeo1R;
        private cFondoAnimado animacionParadoParpadeo2R;
        private cFondoAnimado animacionSaltandoR;
        private cFondoAnimado animacionArdiendoR;
        private cFondoAnimado animacionAhogandoR;
        private cFondoAnimado animacionElectrocutandoR;
        /// <summary>
        /// Moving platform the character rides, or null. While it is set,
        /// ProteccionesYGestionesParte2 places the character on the platform each frame. It is
        /// cleared by Lanzar, by Reset, and once the character drops below the platform's Y.
        /// </summary>
        private cPlano3DPhy plataformaMovilDeAnclaje;
        /// <summary>
        /// Platform X minus character X, captured when anchoring, so the character keeps its
        /// horizontal place on the platform. For example, platform X 500 and character X 480 give
        /// 20, and the character is then held at platform X − 20.
        /// </summary>
        private float offsetRespectoAPlataforma;
        public cBurbuja BurbujaAsociada;
        private cManejadorCachosPersonaje manejadorCachos;
        /// <summary>
        /// Milliseconds spent dead or freed.
        /// MuriendoOMuertoOLiberadoDuranteTiempoPredefinidoCumplido compares it against 500.
        /// </summary>
        private float tiempoEnMuerteOLiberado;
        //Fondo con el angelito que representa su muerte
        private cRecta rectaFondoPersonajeAngelODemonio;
        /// <summary>
        /// Angel-or-demon sprite. Matar picks its texture, and in the muerto state it moves along
        /// rectaFondoPersonajeAngelODemonio from the death point toward the camera.
        /// </summary>
        private cPlano3D fondoPersonajeAngelODemonio;
        private cPlano3D fondoIndicadorPersonajeSeleccionado;
        private cSpline splineScaladoIndocadorPersonajeSeleccionado;
        /// <summary>
        /// Friction of the last platform touched from above. GestionarFricciones uses it both for
        /// wind drag and for the carried-momentum push.
        /// </summary>
        private float friccionUltimaPlataforma;
        /// <summary>
        /// Grace period after Reset during which Matar does nothing. MatarPorCojones does not check
        /// it.
        /// </summary>
        private cTimer temporizadorAntesDePoderMatar;
        /// <summary>
        /// Public timer. While it is nonzero, ComprobarAhogamiento ignores water and fire zones.
        /// </summary>
        public cTimer TemporizadorInmuneAAhogamiento;
        private cTimer temporizadorSaltando;
        private cTimer temporizadorForzandoNoVolar;
        private bool saltoIncremental;
        /// <summary>
        /// Run-up factor. It raises walking acceleration and adds 400 × its value to the horizontal
        /// launch speed in Lanzar, which then sets it back to zero. Inhabilitar, Reset,
        /// ResetearCarrerilla and standing without movement also zero it.
        /// </summary>
        private float contadorCarrerilla;
        /// <summary>
        /// Milliseconds the airborne character has kept an almost unchanged, near-zero vertical
        /// speed, counted in ProteccionesYGestionesParte2.
        /// </summary>
        private float tiempoEnVelocidadIdentica;
        private float VelocityYAnterior;
        /// <summary>
        /// Milliseconds since Reset. For the first 400 the collision handler processes contacts
        /// even for dying, dead or freed characters.
        /// </summary>
        private float tiempoAntesDePermitirEvento;
        /// <summary>
        /// Seconds of fast vertical movement while standing without support, counted in
        /// CongelarHorizontalmente.
        /// </summary>
        private float contadorAntesDeForzarVolandoPorCaidaLibre;

        //sonidos
        private static cSound sonidoMoverse;
        /// <summary>
        /// Sounds are static and created once by CargarSonidos, so all characters share them.
        /// ResetearSonidos only stops them.
        /// </summary>
        private static cSound sonidoSaltar;
        private static cSound sonidoAhogarse;
        private static cSound sonidoQuemarse;
        private static cSound sonidoElectrocutarse;
        private static cSound sonidoExplotar;
        private static cSound sonidoCortarse;
        private static cSound sonidoPincharse;
        private static cSound sonidoAngel;
        private static cSound sonidoDemonio;

        private FarseerPhysics.Dynamics.Fixture fixtureA, fixtureB;

        /// <summary>
        /// Dust effect added under the feet on a first jump and when touching down on top of a
        /// non-character platform.
        /// </summary>
        private cSaltoPlugemon2D particulaSalto;

        /// <summary>
        /// True while in contact with a round or square moving block. The saltando state then lands
        /// at once. Any separation, any new collision that is not such a block, and every Saltar
        /// call set it back to false.
        /// </summary>
        private bool estaSobreBloqueMovilRedondoOCuadrado;

        // Constructor
        public cPersonajeConCola(cBaseExtendida dBaseExtendida, bool rey, Vector2 pos, float pSca) : base(dBaseExtendida, "p_parado_buclePrincipal_1", pos, pSca * new Vector2(1.25f, 1.25f), cPhyBodyType.Dynamic, cShapeType.CircleCollider)
        {
            // Base scale 1.25 is passed to the base constructor, and Scale2D is then set to 1.35 ×
            // pSca below, which the attached sprites use as their size reference.
            this.NombreEspecial = "Personaje";

            this.dBaseExtendida = dBaseExtendida;
            this.rey = rey;
            if (rey) prefijo = "r_";

            // Take the next shared index. All later identifiers, the parked position and the
            // animation constructors depend on it.
            index = INDICE_CLASE;
            INDICE_CLASE++;

            this.pSca = pSca;
            // The overlays below are sized from this Scale2D, so it has to be set before they are
            // built.
            Scale2D = pSca * 1.35f * new Vector2(1, 1);

            Body.mainName = "personajeConCola_" + index;
            Body.EsPlataforma = true;
            Body.EsPersonaje = true;
            // Very large mass, so collisions with other dynamic bodies barely push the character;
            // its own movement is applied by setting Velocity directly.
            Body.Mass = 100000f;
            Body.SleepingAllowed = false;

            // These physics callbacks keep jump counters, platform friction, moving-platform
            // anchoring and moving-block contact up to date.
            fix.OnCollision = ManejadorDeEventosDeDeteccionDeColisiones;
            fix.OnSeparation = ManejadorDeEventosDeDeteccionDeSeparaciones;

            autoRot = false;
            LuzMaxima = 0;
            // Parking point far off to the left, spaced 1000 units vertically per index.
            posicionDesactivado = new Vector2(-999999, 1000 * index);

            Espejo = true;
            String snomCola = "cola";
            if (rey) snomCola = "colaRey";

            // Tail scale is the character scale divided by 90. The tail texture set is chosen by
            // rey here, and later by the Rey setter.
            cola = new cColaAnimada(dBaseExtendida, pSca / 90.0f, snomCola);

            LoadAllAnimations();

            // Every timer must exist before Reset runs, since Reset loads several of them.
            temporizadorForzandoNoVolar = new cTimer(dBase);
            temporizadorAntesDePoderVolverASaltar = new cTimer(dBase);
            temporizadorAntesDePoderVolverAnimacionSalto = new cTimer(dBase);
            temporizadorFriccionPlataformas = new cTimer(dBase);
            temporizadorAntesDePoderMatar = new cTimer(dBase);
            TemporizadorInmuneAAhogamiento = new cTimer(dBase);
            temporizadorSaltando = new cTimer(dBase);
            temporizadorSobrecargaTemporal = new cTimer(dBase);

            particulaSalto = new cSaltoPlugemon2D(dBase, null);

            manejadorCachos = new cManejadorCachosPersonaje(dBaseExtendida, index);
            rectaFondoPersonajeAngelODemonio = new cRecta(dBase);
            // Both ends of the death path start at the off-screen point, so nothing moves until
            // Matar sets real endpoints.
            rectaFondoPersonajeAngelODemonio.setAB2D(cFondo.POSICIONATOMARPORCULO2D, cFondo.POSICIONATOMARPORCULO2D);
            fondoPersonajeAngelODemonio = new cPlano3D(dBase, "fondoPersonajeAngelODemonio_1", cFondo.POSICIONATOMARPORCULO2D, 1.3f * Scale2D);
            fondoIndicadorPersonajeSeleccionado = new cPlano3D(dBase, "fondoIndicadorPersonajeSeleccionado", cFondo.POSICIONATOMARPORCULO2D, 2f * Scale2D);
            fondoIndicadorPersonajeSeleccionado.Fading = 0;
            // Selection-indicator pulse: the scale runs 2.5 → 1.5 → 2.5 times Scale2D, stepped
            // once per frame in UpdatePositionExtended.
            splineScaladoIndocadorPersonajeSeleccionado = new cSpline(dBase);
            splineScaladoIndocadorPersonajeSeleccionado.AddPoint2D(2.5f * Scale2D, false);
            splineScaladoIndocadorPersonajeSeleccionado.AddPoint2D(1.5f * Scale2D, false);
            splineScaladoIndocadorPersonajeSeleccionado.AddPoint2D(2.5f * Scale2D, true);

            // Overcharge glow, hidden at first. UpdatePositionExtended fades it in once
            // PuedeSobrecargar holds.
            fondoPoderSobrecargador = new cPlano3DAnimado(dBase, "poderSobrecargador", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 11, index == 0)
            {
                Fading = 0 // Inicialmente invisible
            };

            // Sonidos estáticos (cargados una vez)
            CargarSonidos();

            // Reset runs last, after all sub-objects exist. It sets the starting state, timers and
            // visibility for both a new and a restarted character.
            Reset();
        }

        /// <summary>
        /// Builds both full animation sets, the plugmon "p_" set and the king "r_" set, whatever
        /// rey is, so the Rey setter can switch sets without reloading. prefijo is changed on the
        /// way and restored at the end. The starting container is the plugmon main idle loop.
        /// </summary>
        private void LoadAllAnimations()
        {
            // Prefijo para plugmon
            this.prefijo = "p_";

            // The integer argument is passed on as each animation's frame count. The looking
            // animation's 27 matches the frame index 26 used in
            // GestionarEstadoParadoNoSeleccionado.
            this.animacionEsclavizadoP = new cFondoAnimado(dBase, prefijo + "esclavizado", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 14, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionAndandoP = new cFondoAnimado(dBase, prefijo + "andando", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 10, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionParadoSeleccionadoP = new cFondoAnimado(dBase, prefijo + "parado_seleccionado", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 5, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionParadoAsustadoP = new cFondoAnimado(dBase, prefijo + "parado_asustado", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 23, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionParadoMirandoP = new cFondoAnimado(dBase, prefijo + "parado_Mirada", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 27, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionParadoBuclePrincipalP = new cFondoAnimado(dBase, prefijo + "parado_buclePrincipal", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 14, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionParadoParpadeo1P = new cFondoAnimado(dBase, prefijo + "parado_parpadeo1", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 11, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionParadoParpadeo2P = new cFondoAnimado(dBase, prefijo + "parado_parpadeo2", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 27, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionSaltandoP = new cFondoAnimado(dBase, prefijo + "saltando_enElAire", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 8, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionArdiendoP = new cFondoAnimado(dBase, prefijo + "muerteFuego", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 24, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionAhogandoP = new cFondoAnimado(dBase, prefijo + "muerteAgua", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 9, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionElectrocutandoP = new cFondoAnimado(dBase, prefijo + "muerteElectricidad", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 9, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);

            // Prefijo para rey
            this.prefijo = "r_";
            // Both king overcharge fields load "sobrecargando". ActivarAnimacion sends both
            // overcharge requests to animacionSobrecargandoR.
            this.animacionSobrecargandoR = new cFondoAnimado(dBase, prefijo + "sobrecargando", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 5, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionSobrecargaTemporalR = new cFondoAnimado(dBase, prefijo + "sobrecargando", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 5, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionAndandoR = new cFondoAnimado(dBase, prefijo + "andando", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 10, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionParadoSeleccionadoR = new cFondoAnimado(dBase, prefijo + "parado_seleccionado", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 5, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionParadoAsustadoR = new cFondoAnimado(dBase, prefijo + "parado_asustado", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 23, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionParadoMirandoR = new cFondoAnimado(dBase, prefijo + "parado_Mirada", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 27, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionParadoBuclePrincipalR = new cFondoAnimado(dBase, prefijo + "parado_buclePrincipal", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 14, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionParadoParpadeo1R = new cFondoAnimado(dBase, prefijo + "parado_parpadeo1", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 11, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionParadoParpadeo2R = new cFondoAnimado(dBase, prefijo + "parado_parpadeo2", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 27, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionSaltandoR = new cFondoAnimado(dBase, prefijo + "saltando_enElAire", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 8, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionArdiendoR = new cFondoAnimado(dBase, prefijo + "muerteFuego", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 24, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionAhogandoR = new cFondoAnimado(dBase, prefijo + "muerteAgua", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 9, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);
            this.animacionElectrocutandoR = new cFondoAnimado(dBase, prefijo + "muerteElectricidad", cFondo.POSICIONATOMARPORCULO2D, Vector2.One, 9, cPrefijo.cTipoPrefijo.SinPrefijos, index == 0);

            // Volver al prefijo del personaje
            this.prefijo = rey ? "r_" : "p_";

            // ASIGNAR ANIMACIONES REQUERIDAS
            this.contenedorDeAnimaciones = this.animacionParadoBuclePrincipalP;
        }

        /// <summary>
        /// Runs after the physics position is known. It places the tail, selection indicator and
        /// overcharge glow around the body and fades them in or out by 2 per call.
        /// </summary>
        public override void UpdatePositionExtended()
        {
            base.UpdatePositionExtended();

            // The tail follows the body's fade. esconderCola, set by ActivarAnimacion, hides it
            // for every animation except walking and standing.
            cola.Fading = this.Fading;

            if (esconderCola)
            {
                cola.Fading = 0;
            }
            cola.Update(Position2D, Espejo);

            // Advance the indicator's pulse and apply it, centred on the body's world position.
            splineScaladoIndocadorPersonajeSeleccionado.Update(1);
            fondoIndicadorPersonajeSeleccionado.Scale2D = splineScaladoIndocadorPersonajeSeleccionado.GetActualPoint2D();
            fondoIndicadorPersonajeSeleccionado.Position = WorldPosition;

            // The glow sits on the body when the tail is hidden and 20 units lower when the tail
            // shows.
            if (PuedeSobrecargar)
            {
                if (esconderCola)
                {
                    fondoPoderSobrecargador.Position = Position;
                }
                else
                {
                    fondoPoderSobrecargador.Position = Position - 20 * Vector3.UnitY;
                }
                fondoPoderSobrecargador.Scale2D = 240f * Vector2.One;
                fondoPoderSobrecargador.Update(24f);
            }
            // While the glow shows, the body's own light level also rises. When the glow is
            // hidden, either because power is short or because SobrecargarTemporalmente cleared
            // mostrarFondoPoderSobrecargador, both fade out. The light is left alone while dying
            // so the death handlers keep control of it.
            if (PuedeSobrecargar && mostrarFondoPoderSobrecargador)
            {
                fondoPoderSobrecargador.IncrementarFading(2);
                if (!MuriendoOMuertoOLiberado)
                    IncrementarLuzMaxima(2);
            }
            else
            {
                fondoPoderSobrecargador.DecrementarFading(2);
                if (!MuriendoOMuertoOLiberado)
                    DecrementarLuzMaxima(2);
            }

            // The indicator shows only for the selected character, after it has stood still over
            // 2000 ms and when the level has more than one character. Its MaxFading is tied to the
            // body's fade so it never outshines a fading character.
            if (EsteEsElPersonajeSeleccionadoActualmente && contadorParadoSeleccionado > tiempoParadoSeleccionadoParaMostrarIndicadorDeSeleccion && dBaseExtendida.NumPersonajesEnEsteNivel > 1)
            {
                fondoIndicadorPersonajeSeleccionado.MaxFading = this.Fading;
                fondoIndicadorPersonajeSeleccionado.IncrementarFading(2);
            }
            else
            {
                fondoIndicadorPersonajeSeleccionado.MaxFading = 1;
                fondoIndicadorPersonajeSeleccionado.DecrementarFading(2);
            }
        }

        /// <summary>
        /// Clears the time-in-jump counter. It is called on every frame spent standing, so the
        /// counter only measures the current airborne stretch.
        /// </summary>
        private void GestionarMuertePorExcesoDeSalto()
        {
            contadorTiempoEnEstadoSaltando = 0;
        }

        /// <summary>
        /// Order matters: input first, so state handlers see this frame's flags; Parte1 before the
        /// switch so a moving-platform landing takes effect this frame; Parte2 after, so animation,
        /// texture and timers reflect any state change made here.
        /// </summary>
        public override void UpdateElemento()
        {
            ComprobarInput(); // Procesar input

            ProteccionesYGestionesParte1(); // Lógica previa al switch de estado

            // Each frame is spent in exactly one state handler. The enganchado states have no case
            // and fall through to Parte2 only.
            switch (estado)
            {
                case cEstado.sobrecargando:
                    CongelarTotalmente();
                    ActivarAnimacion(cTipoAnimacion.sobrecargando, AnimacionActualTerminada, false);
                    break;
                // Temporary overcharge replays its animation until the 1-unit timer runs out. The
                // state is checked only when an animation pass ends, so the return to standing
                // waits for the current pass to finish.
                case cEstado.sobrecargaTemporal:
                    CongelarTotalmente();
                    if (AnimacionActualTerminada)
                    {
                        if (temporizadorSobrecargaTemporal.GetZero())
                        {
                            CambiarEstado(cEstado.paradoNoSeleccionado);
                            ActivarAnimacionNormalAleatoria();
                        }
                        else
                        {
                            ActivarAnimacion(cTipoAnimacion.sobrecargaTemporal, true, false);
                        }
                    }
                    temporizadorSobrecargaTemporal.Update();
                    break;
                case cEstado.esclavizado:
                    CongelarTotalmente();
                    ActivarAnimacion(cTipoAnimacion.esclavizado, AnimacionActualTerminada, false);
                    break;
                case cEstado.congeladoEnPortalDeEntrada:
                    CongelarTotalmente();
                    break;
                // Standing unselected: zero X speed unless on ice, then update the idle sub-state,
                // then apply wind and carried momentum. The idle handler may switch to
                // paradoSeleccionado if this character has just become the selected one.
                case cEstado.paradoNoSeleccionado:
                    IncrementarFading(2);
                    GestionarMuertePorExcesoDeSalto();
                    CongelarHorizontalmente();
                    GestionarEstadoParadoNoSeleccionado();
                    GestionarFricciones();
                    break;
                // Standing selected: walking input adds speed after CongelarHorizontalmente has
                // zeroed X, and GestionarFricciones then caps it at 540. With 16 ms frames and
                // full stick, walking adds 0.63 × 16 × 540 ≈ 5443, so the cap applies at once. An
                // idle animation is chosen only when not walking and the current one has finished.
                case cEstado.paradoSeleccionado:
                    IncrementarFading(2);
                    GestionarMuertePorExcesoDeSalto();
                    CongelarHorizontalmente();
                    if (veniaDeSaltar)
                    {
                        ActivarAnimacionNormalAleatoria();
                    }
                    if (!MoverHorizontalmenteParado() && AnimacionActualTerminada)
                    {
                        ActivarAnimacionNormalAleatoria();
                    }
                    GestionarFricciones();
                    GestionarControlParado();
                    break;

                // Airborne. Touching a moving block lands at once. Otherwise the air speed seeds
                // the carried ground momentum, the player steers, and a vertical speed under 4
                // while not volando counts as landing.
                case cEstado.saltando:
                    contadorTiempoEnEstadoSaltando += dBase.LastMilliseconds;

                    if (estaSobreBloqueMovilRedondoOCuadrado)
                    {
                        if (EsteEsElPersonajeSeleccionadoActualmente)
                        {
                            CambiarEstado(cEstado.paradoSeleccionado);
                        }
                        else
                        {
                            UltimaPosicionCuandoParadoNoSeleccionado = Position2D;
                            CambiarEstado(cEstado.paradoNoSeleccionado);
                        }
                    }
                    else
                    {
                        // Keep 5% of the current X speed as carried momentum: 300 becomes 15.
                        // GestionarFricciones applies it after landing, so the run slides a
                        // little.
                        ultimaVelocidadXParaFriccionPlataformas = VELOCIDAD_ANULACION_FRICCION * Velocity.X;

                        IncrementarFading(2);

                        MoverHorizontalmenteEnElAire();

                        // The jump animation starts only once the jump-animation timer is zero.
                        // Walking keeps that timer loaded, and Saltar clears it.
                        if (temporizadorAntesDePoderVolverAnimacionSalto.GetZero())
                        {
                            ActivarAnimacion(cTipoAnimacion.saltando, AnimacionActualTerminada, false);
                        }

                        //Comprobamos si está saliendo del suelo
                        if (!volando && Math.Abs(Velocity.Y) < MIN_VELOCIDAD_PARA_DETECTAR_CAIDA)
                        {
                            // The landing goes to whichever standing state matches the selection.
                            // The unselected branch stores the landing point as the freeze anchor.
                            veniaDeSaltar = true;
                            if (EsteEsElPersonajeSeleccionadoActualmente)
                            {
                                CambiarEstado(cEstado.paradoSeleccionado);
                            }
                            else
                            {
                                UltimaPosicionCuandoParadoNoSeleccionado = Position2D;
                                CambiarEstado(cEstado.paradoNoSeleccionado);
                            }
                        }
                        // Reload the platform-friction timer on every airborne frame.
                        temporizadorFriccionPlataformas.ActualTime = tiempoFriccionPlataformas;
                    }
                    break;
                // Freed characters stay parked off-screen and only count time. They leave this
                // state only through Reset.
                case cEstado.liberado:
                    tiempoEnMuerteOLiberado += dBase.GameTime.ElapsedGameTime.Milliseconds;

                    Position2D = posicionDesactivado;

                    break;

                // Dead: the body stays parked while the angel-or-demon sprite travels the death
                // path. It starts fading once the path passes its midpoint, and it is parked
                // off-screen once the path ends.
                case cEstado.muerto:
                    tiempoEnMuerteOLiberado += dBase.GameTime.ElapsedGameTime.Milliseconds;
                    Position2D = posicionDesactivado;
                    rectaFondoPersonajeAngelODemonio.UpdateUntilEnd(1);

                    if (rectaFondoPersonajeAngelODemonio.MiddleStatePassed)
                    {
                        fondoPersonajeAngelODemonio.DecrementarFading(2);
                    }

                    if (rectaFondoPersonajeAngelODemonio.EndState)
                    {
                        fondoPersonajeAngelODemonio.Position2D = cFondo.POSICIONATOMARPORCULO2D;
                    }
                    else
                    {
                        fondoPersonajeAngelODemonio.Position = rectaFondoPersonajeAngelODemonio.GetActualPoint();
                    }
                    break;

                case cEstado.ahogado:
                    GestionarAhogamiento();
                    break;
                case cEstado.electrocutado:
                    GestionarElectrocucion();
                    break;
                case cEstado.cortado:
                    GestionarCorte();
                    break;
                case cEstado.quemado:
                    GestionarCremacion();
                    break;
                case cEstado.explotado:
                    GestionarExplosionado();
                    break;
                case cEstado.pinchado:
                    GestionarPinchamiento();
                    break;
            } // Fin switch

            ProteccionesYGestionesParte2(); // Lógica post-switch (gestión particulas, temporizadores, etc.)
        }

        // --- Métodos Matar* y relacionados ---

        public void Matar(cTipoMuerte tipo, String zona)
        {
            // Ignored when already dying, dead or freed, or during the grace period after Reset,
            // so repeated hazards in the same frames cannot restart the death.
            if (!MuriendoOMuertoOLiberado && temporizadorAntesDePoderMatar.GetZero())
            {
                // The death sprite never starts below Y 200, so deaths near the bottom still show
                // it on screen.
                float sy = Position2D.Y;

                if (sy < 200)
                {
                    sy = 200;
                }

                // The path runs from the death point toward the active camera's position.
                rectaFondoPersonajeAngelODemonio.setAB(new Vector3(Position2D.X, sy, 0f), dBase.ActualDrawingCamera.Position);
                rectaFondoPersonajeAngelODemonio.Restart();

                // Next(1, 7) returns 1 to 6. A 4 plays the demon sound and any other value the
                // angel sound, and the same number picks the sprite texture.
                int rand = dBase.Random.Next(1, 7);
                if (rand == 4)
                {
                    sonidoDemonio.Play();
                }
                else
                {
                    sonidoAngel.Play();
                }

                fondoPersonajeAngelODemonio.TextureNameWithManualSufix("fondoPersonajeAngelODemonio_" + rand);

                // A bubble carrying the character pops as soon as it dies.
                if (this.BurbujaAsociada != null)
                {
                    this.BurbujaAsociada.Explotar(false);
                }

                // Each death method checks the dying state again and returns before doing anything
                // if it is already set.
                switch (tipo)
                {
                    case cTipoMuerte.ahogar: Ahogar(zona); break;
                    case cTipoMuerte.cortar: Cortar(); break;
                    case cTipoMuerte.electrocutar: Electrocutar(); break;
                    case cTipoMuerte.quemar: Quemar(); break;
                    case cTipoMuerte.explotar: Explotar(); break;
                    case cTipoMuerte.pinchar: Pinchar(); break;
                }
            }
        }


        /// <summary>
        /// Same sequence as Matar without the post-Reset grace timer, so the death also happens
        /// right after a reset. It also logs to the console.
        /// </summary>
        public void MatarPorCojones(cTipoMuerte tipo, String zona)
        {
            Console.WriteLine("MatarPorCojones");
            if (!MuriendoOMuertoOLiberado)
            {
                float sy = Position2D.Y;

                if (sy < 200)
                {
                    sy = 200;
                }

                rectaFondoPersonajeAngelODemonio.setAB(new Vector3(Position2D.X, sy, 0f), dBase.ActualDrawingCamera.Position);
                rectaFondoPersonajeAngelODemonio.Restart();

                int rand = dBase.Random.Next(1, 7);
                if (rand == 4)
                {
                    sonidoDemonio.Play();
                }
                else
                {
                    sonidoAngel.Play();
                }

                fondoPersonajeAngelODemonio.TextureNameWithManualSufix("fondoPersonajeAngelODemonio_" + rand);

                if (this.BurbujaAsociada != null)
                {
                    this.BurbujaAsociada.Explotar(false);
                }

                switch (tipo)
                {
                    case cTipoMuerte.ahogar: Ahogar(zona); break;
                    case cTipoMuerte.cortar: Cortar(); break;
                    case cTipoMuerte.electrocutar: Electrocutar(); break;
                    case cTipoMuerte.quemar: Quemar(); break;
                    case cTipoMuerte.explotar: Explotar(); break;
                    case cTipoMuerte.pinchar: Pinchar(); break;
                }
            }
        }

        /// <summary>
        /// Plays the electric death in place. The animation is chosen before CambiarEstado, while
        /// the character is not yet dying, so ActivarAnimacion takes its full path and resets it.
        /// Afterwards GestionarElectrocucion pins the body to the recorded spot and dims the light
        /// that is set to 1 here.
        /// </summary>
        private void Electrocutar()
        {
            if (!MuriendoOMuertoOLiberado)
            {
                velocidadAnimacion = 1;
                ActivarAnimacion(cTipoAnimacion.electrocutando, true, false);
                //Animación de electrocutado
                posicionCuandoElectrocutado = Position2D;
                this.LuzMaxima = 1;
                sonidoElectrocutarse.Play();
                dBaseExtendida.Input.NuevaVibracion(0.25f, 0.25f, 0.2f);
                CambiarEstado(cEstado.electrocutado);
            }
        }

        /// <summary>
        /// Cut deaths show no body animation. The fragment manager scatters pieces from the death
        /// point, and GestionarCorte parks and fades the body.
        /// </summary>
        private void Cortar()
        {
            if (!MuriendoOMuertoOLiberado)
            {
                posicionCuandoCortado = Position2D;
                manejadorCachos.Activar(posicionCuandoCortado, Rey);
                sonidoCortarse.Play();
                dBaseExtendida.Input.NuevaVibracion(0.4f, 0.4f, 0.4f);
                CambiarEstado(cEstado.cortado);
            }
        }

        /// <summary>
        /// Drowning is refused while hooked in either way, as well as while already dying, dead or
        /// freed. As with electrocution, the animation is chosen before the state changes so it
        /// gets reset.
        /// </summary>
        private void Ahogar(String zona)
        {
            if (estado != cEstado.enganchado && estado != cEstado.enganchadoNoBloqueante && !MuriendoOMuertoOLiberado)
            {
                System.Console.WriteLine("Ahogar en zona " + zona);
                velocidadAnimacion = 1;
                ActivarAnimacion(cTipoAnimacion.ahogando, true, false);
                //Animación de ahogado
                posicionCuandoAhogado = Position2D;
                sonidoAhogarse.Play();
                CambiarEstado(cEstado.ahogado);
            }
        }

        /// <summary>
        /// Burning mirrors electrocution: reset the fire animation, light up to 1, sound and
        /// vibration, then move to the quemado state.
        /// </summary>
        private void Quemar()
        {
            if (!MuriendoOMuertoOLiberado)
            {
                velocidadAnimacion = 1;
                ActivarAnimacion(cTipoAnimacion.ardiendo, true, false);
                //Animación de quemado
                posicionCuandoQuemado = Position2D;
                this.LuzMaxima = 1;
                sonidoQuemarse.Play();
                dBaseExtendida.Input.NuevaVibracion(0.25f, 0.25f, 0.2f);
                CambiarEstado(cEstado.quemado);
            }
        }

        /// <summary>
        /// Explosion and spiking work like cutting: fragments from the death point, a sound, a
        /// vibration of 0.5 or 0.4, and a state whose handler parks and fades the body.
        /// </summary>
        private void Explotar()
        {
            if (!MuriendoOMuertoOLiberado)
            {
                posicionCuandoExplotado = Position2D;
                manejadorCachos.Activar(posicionCuandoExplotado, Rey);
                sonidoExplotar.Play();
                dBaseExtendida.Input.NuevaVibracion(0.5f, 0.5f, 0.5f);
                CambiarEstado(cEstado.explotado);
            }
        }

        private void Pinchar()
        {
            if (!MuriendoOMuertoOLiberado)
            {
                posicionCuandoPinchado = Position2D;
                manejadorCachos.Activar(posicionCuandoPinchado, Rey);
                sonidoPincharse.Play();
                dBaseExtendida.Input.NuevaVibracion(0.4f, 0.4f, 0.4f);
                CambiarEstado(cEstado.pinchado);
            }
        }

        /// <summary>
        /// Last step of every death handler, which hands over to the muerto state and its
        /// angel-or-demon path.
        /// </summary>
        private void PasarAEstadoMuerto()
        {
            CambiarEstado(cEstado.muerto);
        }

        #region gestiones estados muertes
        /// <summary>
        /// Each frame sets a constant downward speed so the body sinks. Once the drowning animation
        /// ends it fades by 0.5 per frame rather than 2, so the sinking stays visible longer.
        /// </summary>
        private void GestionarAhogamiento()
        {
            // Lanzar refuses dying characters, so the sinking push is set here: the velocity that
            // Lanzar(Vector2.UnitY, -20) would give.
            Velocity = -20 * FUERZA_LANZAMIENTO * Vector2.UnitY;

            if (AnimacionActualTerminada)
            {
                DecrementarFading(0.5f);
                if (Fading <= 0)
                {
                    PasarAEstadoMuerto();
                }
            }
        }

        /// <summary>
        /// The body is held at its recorded spot while the light dims slowly, by 0.25 per frame.
        /// After the animation ends, fade and light drop by 2 per frame, and the body is parked
        /// only when both reach zero.
        /// </summary>
        private void GestionarElectrocucion()
        {
            Position2D = posicionCuandoElectrocutado;
            DecrementarLuzMaxima(0.25f);
            if (AnimacionActualTerminada)
            {
                DecrementarFading(2);
                DecrementarLuzMaxima(2);
                if (Fading <= 0 && LuzMaxima <= 0)
                {
                    Position2D = posicionDesactivado;
                    PasarAEstadoMuerto();
                }
            }
        }

        /// <summary>
        /// The body is parked at once because the fragments carry the visual, and the state moves
        /// on once the fade reaches zero.
        /// </summary>
        private void GestionarCorte()
        {
            Position2D = posicionDesactivado;
            DecrementarFading(2);
            if (Fading <= 0)
            {
                PasarAEstadoMuerto();
            }
        }

        /// <summary>
        /// Burning follows the electrocution timing without pinning the position.
        /// </summary>
        private void GestionarCremacion()
        {
            DecrementarLuzMaxima(0.25f);
            if (AnimacionActualTerminada)
            {
                DecrementarFading(2);
                DecrementarLuzMaxima(2);
                if (Fading <= 0 && LuzMaxima <= 0)
                {
                    Position2D = posicionDesactivado;
                    PasarAEstadoMuerto();
                }
            }
        }

        /// <summary>
        /// Same parking and fade as cutting.
        /// </summary>
        private void GestionarExplosionado()
        {
            Position2D = posicionDesactivado;
            DecrementarFading(2);
            if (Fading <= 0)
            {
                PasarAEstadoMuerto();
            }
        }

        /// <summary>
        /// Same parking and fade as cutting.
        /// </summary>
        private void GestionarPinchamiento()
        {
            Position2D = posicionDesactivado;
            DecrementarFading(2);
            if (Fading <= 0)
            {
                PasarAEstadoMuerto();
            }
        }
        #endregion

        // Propiedades computadas para estados
        private bool AnimacionActualTerminada => contenedorDeAnimaciones.EndState;

        /// <summary>
        /// A hook may catch only a living, free character that is not already hooked, overcharging
        /// or enslaved.
        /// </summary>
        public bool Enganchable => !MuriendoOMuertoOLiberado && !EnganchadoOSobrecargandoOEsclavizado;

        public bool EnganchadoOSobrecargandoOEsclavizado =>
            estado == cEstado.enganchado || estado == cEstado.enganchadoNoBloqueante || estado == cEstado.sobrecargando || estado == cEstado.sobrecargaTemporal || estado == cEstado.esclavizado;

        public bool Liberado => estado == cEstado.liberado;
        /// <summary>
        /// True while the temporary-overcharge timer still runs.
        /// </summary>
        public bool EnSobrecargaTemporal => !temporizadorSobrecargaTemporal.GetZero();

        /// <summary>
        /// One-shot flag: the first read after Sobrecargar returns true and clears it, and later
        /// reads return false until the next start.
        /// </summary>
        public bool HaEmpezadoASobrecargar
        {
            get
            {
                if (haEmpezadoASobrecargar)
                {
                    haEmpezadoASobrecargar = false;
                    return true;
                }
                return false;
            }
        }

        public bool Sobrecargando => estado == cEstado.sobrecargando || estado == cEstado.sobrecargaTemporal;

        /// <summary>
        /// Blocks all later input until Reset clears InhabilitarInput, and clears the flags for the
        /// current frame so any action under way stops at once.
        /// </summary>
        public void Inhabilitar()
        {
            InhabilitarInput = true;
            seEstabaPulsandoElFrameAnterior = false;
            seEstaPulsandoEsteFrame = false;
            moviendoHaciaIzquierda = false;
            moviendoHaciaDerecha = false;
            this.contadorCarrerilla = 0;
        }

        /// <summary>
        /// Ends an overcharge by disabling input and, if still overcharging, forcing a straight-up
        /// jump with power 300. Saltar still applies the two-jump limit and the jump cooldown.
        /// </summary>
        public void DejarDeSobrecargar()
        {
            Inhabilitar();
            if (Sobrecargando)
            {
                poderTiro = 300;
                Saltar(true, Vector2.UnitY);
            }
        }

        public bool Esclavizado => estado == cEstado.esclavizado;

        public bool LiberadoPeroNoEsRey => Liberado && !Rey;

        private bool Ahogado => estado == cEstado.ahogado;

        private bool Electrocutado => estado == cEstado.electrocutado;

        private bool Cortado => estado == cEstado.cortado;

        private bool Quemado => estado == cEstado.quemado;

        private bool Explotado => estado == cEstado.explotado;

        private bool Pinchado => estado == cEstado.pinchado;

        public bool Muerto => estado == cEstado.muerto;

        public bool Muriendo => Ahogado || Electrocutado || Cortado || Quemado || Explotado || Pinchado;

        public bool MuriendoOMuertoOLiberado =>
            Muriendo || Muerto || Liberado;

        public bool MuriendoOMuertoOLiberadEsclavizado =>
            Muriendo || Muerto || Liberado || Esclavizado;

        /// <summary>
        /// True after more than 500 ms spent in the dying, dead or freed states, counted by the
        /// liberado and muerto handlers.
        /// </summary>
        public bool MuriendoOMuertoOLiberadoDuranteTiempoPredefinidoCumplido =>
            MuriendoOMuertoOLiberado && tiempoEnMuerteOLiberado > 500;

        /// <summary>
        /// True while dying, dead or freed and the angel-or-demon path has not reached its end.
        /// </summary>
        public bool TieneQueCumplirTiempoDeEsperaPorMuerte =>
            MuriendoOMuertoOLiberado && !rectaFondoPersonajeAngelODemonio.EndState;
        public bool EnElAire() => estado == cEstado.saltando;

        /// <summary>
        /// Compares indices rather than references, which depends on each index being unique.
        /// </summary>
        public bool EsteEsElPersonajeSeleccionadoActualmente =>
            dBaseExtendida.PersonajeSeleccionadoActualmente.index == index;

        public cColaAnimada Cola => cola;
        public cPlano3D FondoIndicadorPersonajeSeleccionado => fondoIndicadorPersonajeSeleccionado;
        public cManejadorCachosPersonaje ManejadorCachos => manejadorCachos;

        #region Animaciones
        // GRAFICOS
        private void ActivarAnimacion(cTipoAnimacion tipo, bool resetearAnimacion, bool miniUpdate)
        {
            // The tail is hidden unless the requested animation is walking or standing.
            esconderCola = true; // Reset default

            // Both branches share one shape: while dying, dead or freed, only the three death
            // animations can be swapped in, and they return before the reset and mini-update
            // steps. Requests with no case in a branch leave the current container unchanged.
            if (Rey)
            {
                // Muriendo, muerto o liberado solo se admiten animaciones de muerte
                if (MuriendoOMuertoOLiberado)
                {
                    switch (tipo)
                    {
                        case cTipoAnimacion.ardiendo:
                            contenedorDeAnimaciones = animacionArdiendoR; break;
                        case cTipoAnimacion.ahogando:
                            contenedorDeAnimaciones = animacionAhogandoR; break;
                        case cTipoAnimacion.electrocutando:
                            contenedorDeAnimaciones = animacionElectrocutandoR; break;
                    }
                    return;
                }

                switch (tipo)
                {
                    case cTipoAnimacion.sobrecargando:
                        contenedorDeAnimaciones = animacionSobrecargandoR;
                        //nombre "r_sobrecargando"
                        break;
                    // Both overcharge requests use the same king container.
                    case cTipoAnimacion.sobrecargaTemporal:
                        contenedorDeAnimaciones = animacionSobrecargandoR;
                        break;

                    case cTipoAnimacion.andando:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionAndandoR; break;
                    case cTipoAnimacion.paradoSeleccionado:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionParadoSeleccionadoR; break;
                    case cTipoAnimacion.paradoAsustado:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionParadoAsustadoR; break;
                    case cTipoAnimacion.paradoMirando:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionParadoMirandoR; break;
                    case cTipoAnimacion.paradoBuclePrincipal:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionParadoBuclePrincipalR; break;
                    case cTipoAnimacion.paradoParpadeo1:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionParadoParpadeo1R; break;
                    case cTipoAnimacion.paradoParpadeo2:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionParadoParpadeo2R; break;
                    case cTipoAnimacion.saltando:
                        contenedorDeAnimaciones = animacionSaltandoR; break;
                    case cTipoAnimacion.ardiendo:
                        contenedorDeAnimaciones = animacionArdiendoR; break;
                    case cTipoAnimacion.ahogando:
                        contenedorDeAnimaciones = animacionAhogandoR; break;
                    case cTipoAnimacion.electrocutando:
                        contenedorDeAnimaciones = animacionElectrocutandoR; break;
                }
                // A reset restarts the animation from its first frame. The mini-update steps it
                // once at rate 1 so the first frame shows in the same update.
                if (resetearAnimacion)
                {
                    contenedorDeAnimaciones.Reset();
                }
                if (miniUpdate)
                {
                    contenedorDeAnimaciones.Update(1);
                }
            }
            else // Plugmon
            {
                // Muriendo, muerto o liberado solo se admiten animaciones de muerte
                if (MuriendoOMuertoOLiberado)
                {
                    switch (tipo)
                    {
                        case cTipoAnimacion.ardiendo:
                            contenedorDeAnimaciones = animacionArdiendoP; break;
                        case cTipoAnimacion.ahogando:
                            contenedorDeAnimaciones = animacionAhogandoP; break;
                        case cTipoAnimacion.electrocutando:
                            contenedorDeAnimaciones = animacionElectrocutandoP; break;
                    }
                    return;
                }

                switch (tipo)
                {
                    case cTipoAnimacion.esclavizado:
                        contenedorDeAnimaciones = animacionEsclavizadoP;
                        break;
                    case cTipoAnimacion.andando:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionAndandoP; break;
                    case cTipoAnimacion.paradoSeleccionado:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionParadoSeleccionadoP; break;
                    case cTipoAnimacion.paradoAsustado:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionParadoAsustadoP; break;
                    case cTipoAnimacion.paradoMirando:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionParadoMirandoP; break;
                    case cTipoAnimacion.paradoBuclePrincipal:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionParadoBuclePrincipalP; break;
                    case cTipoAnimacion.paradoParpadeo1:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionParadoParpadeo1P; break;
                    case cTipoAnimacion.paradoParpadeo2:
                        esconderCola = false;
                        contenedorDeAnimaciones = animacionParadoParpadeo2P; break;
                    case cTipoAnimacion.saltando:
                        contenedorDeAnimaciones = animacionSaltandoP; break;
                    case cTipoAnimacion.ardiendo:
                        contenedorDeAnimaciones = animacionArdiendoP; break;
                    case cTipoAnimacion.ahogando:
                        contenedorDeAnimaciones = animacionAhogandoP; break;
                    case cTipoAnimacion.electrocutando:
                        contenedorDeAnimaciones = animacionElectrocutandoP; break;
                }

                if (resetearAnimacion)
                {
                    contenedorDeAnimaciones.Reset();
                }

                if (miniUpdate)
                {
                    contenedorDeAnimaciones.Update(1);
                }
            }
        }
        #endregion

        // Método para resetear la carrerilla, se usa al salir de un lanzador u otro objeto
        public void ResetearCarrerilla()
        {
            // Only the counter is cleared. Any momentum already applied stays.
            contadorCarrerilla = 0;
        }

        /// <summary>
        /// Each sound is built once per process, when the first character is constructed, and later
        /// characters reuse it. Only sonidoMoverse is created with true as the third argument.
        /// </summary>
        private void CargarSonidos()
        {
            if (sonidoMoverse == null)
            {
                sonidoMoverse = new cSound(dBase, "sonidoMoverse", true);
            }
            if (sonidoSaltar == null)
            {
                sonidoSaltar = new cSound(dBase, "sonidoSaltar", false);

            }
            if (sonidoAhogarse == null)
            {
                sonidoAhogarse = new cSound(dBase, "sonidoAhogarse", false);
            }
            if (sonidoQuemarse == null)
            {
                sonidoQuemarse = new cSound(dBase, "sonidoQuemarse", false);
            }
            if (sonidoElectrocutarse == null)
            {
                sonidoElectrocutarse = new cSound(dBase, "sonidoElectrocutarse", false);
            }
            if (sonidoExplotar == null)
            {
                sonidoExplotar = new cSound(dBase, "sonidoExplotar", false);
            }
            if (sonidoCortarse == null)
            {
                sonidoCortarse = new cSound(dBase, "sonidoCortarse", false);
            }
            if (sonidoPincharse == null)
            {
                sonidoPincharse = new cSound(dBase, "sonidoPincharse", false);
            }
            if (sonidoAngel == null)
            {
                sonidoAngel = new cSound(dBase, "sonidoAngel", false);
            }
            if (sonidoDemonio == null)
            {
                sonidoDemonio = new cSound(dBase, "sonidoDemonio", false);
            }

        }

        /// <summary>
        /// Stops every shared sound. Because the sounds are shared, this also stops sounds started
        /// by other characters.
        /// </summary>
        private void ResetearSonidos()
        {
            // Detener todos los sonidos (no reconstruirlos)
            sonidoMoverse.Stop();
            sonidoSaltar.Stop();
            sonidoAhogarse.Stop();
            sonidoQuemarse.Stop();
            sonidoElectrocutarse.Stop();
            sonidoExplotar.Stop();
            sonidoCortarse.Stop();
            sonidoPincharse.Stop();
            sonidoAngel.Stop();
            sonidoDemonio.Stop();
        }

        // Poder sobrecargador
        public bool PuedeSobrecargar => cantidadPoderSobreCargador >= CANTIDAD_MINIMA_PARA_PODER_SOBRECARGAR;

        /// <summary>
        /// Item pickups add power only for the king, since IncrementarPoderSobrecargador skips
        /// everyone else.
        /// </summary>
        public void IncrementarPoderSobrecargadorPorCapturaDeItem()
        {
            IncrementarPoderSobrecargador();
        }

        private void IncrementarPoderSobrecargador()
        {
            if (Rey)
            {
                cantidadPoderSobreCargador++;
            }
        }

        /// <summary>
        /// Freezes the character at its current position, through CongelarTotalmente, until
        /// DesactivarCongelamientoExterno is called.
        /// </summary>
        public void ActivarCongelamientoExterno()
        {
            UltimaPosicionCuandoParadoNoSeleccionado = Position2D;
            CambiarEstado(cEstado.congeladoEnPortalDeEntrada);
        }

        /// <summary>
        /// Releases the portal freeze into the standing state that matches the current selection.
        /// </summary>
        public void DesactivarCongelamientoExterno()
        {
            if (EsteEsElPersonajeSeleccionadoActualmente)
            {
                CambiarEstado(cEstado.paradoSeleccionado);
            }
            else
            {
                UltimaPosicionCuandoParadoNoSeleccionado = Position2D;
                CambiarEstado(cEstado.paradoNoSeleccionado);
            }
        }

        public bool EnSubmarino
        {
            get => enSubmarino;
            set => enSubmarino = value;
        }

        /// <summary>
        /// Runs before the state switch each frame, first resetting the animation rate to 24 so
        /// only this frame's handlers can change it.
        /// </summary>
        private void ProteccionesYGestionesParte1()
        {
            velocidadAnimacion = 24;

            // Riding ends once the character is below the platform's Y, that is, after falling off
            // it.
            if (plataformaMovilDeAnclaje != null && Position2D.Y < plataformaMovilDeAnclaje.Position2D.Y)
            {
                plataformaMovilDeAnclaje = null;
            }

            // While anchored, a jumping character lands immediately and volando is cleared, so the
            // saltando handler does not misread the platform's motion.
            if (plataformaMovilDeAnclaje != null)
            {
                if (estado == cEstado.saltando)
                {
                    if (EsteEsElPersonajeSeleccionadoActualmente)
                    {
                        CambiarEstado(cEstado.paradoSeleccionado);
                    }
                    else
                    {
                        UltimaPosicionCuandoParadoNoSeleccionado = Position2D;
                        CambiarEstado(cEstado.paradoNoSeleccionado);
                    }
                }
                volando = false;
            }

            // Counts standing-selected time in milliseconds for the indicator delay. Any other
            // state, or a walking press in ComprobarInput, zeroes it.
            if (estado == cEstado.paradoSeleccionado)
            {
                contadorParadoSeleccionado += dBase.LastMilliseconds;
            }
            else
            {
                contadorParadoSeleccionado = 0;
            }
        }

        /// <summary>
        /// Runs after the state switch and settles the frame: clear the landing flag, derive the
        /// power ratio, copy the animation texture, advance the animation and timers, carry the
        /// character on its platform, and detect a stuck jump.
        /// </summary>
        private void ProteccionesYGestionesParte2()
        {
            veniaDeSaltar = false;
            porcentajePoderTiroActual = poderTiro / MAX_PODER_TIRO;

            // The body has no texture of its own; it shows the active animation container's
            // current frame name.
            texturaContenedorAnimaciones = contenedorDeAnimaciones.TextureName;
            TextureNameWithManualSufix(texturaContenedorAnimaciones);

            temporizadorForzandoNoVolar.Update();
            contenedorDeAnimaciones.UpdateUntilEnd(velocidadAnimacion);
            particulaSalto.Update();

            // Transporte sobre plataforma móvil
            if (plataformaMovilDeAnclaje != null)
            {
                // Only X and Y are replaced. X keeps the stored offset from the platform, and Y
                // sits half the body's height plus 15 units above the platform's Y.
                posEnPlataformaMovil = Position2D;
                posEnPlataformaMovil.X = plataformaMovilDeAnclaje.Position2D.X - offsetRespectoAPlataforma;
                posEnPlataformaMovil.Y = plataformaMovilDeAnclaje.Position2D.Y + 0.5f * Scale.Y + 15;
                Position2D = posEnPlataformaMovil;
            }

            // Si en el aire la velocidad vertical apenas cambia durante un tiempo, se considera parado
            if (EnElAire())
            {
                // Example: Vy goes from 1.00 to 1.05, a change under 0.1 with a speed under 4, so
                // the frame's milliseconds are added. At 16 ms per frame, 16 such frames (256 ms)
                // exceed 250 and force a landing.
                float diferenciaVelocidadY = Math.Abs(Velocity.Y - VelocityYAnterior);
                if (diferenciaVelocidadY < DIFERENCIAL_VELOCIDAD_IDENTICA_MAXIMO && Math.Abs(Velocity.Y) < MIN_VELOCIDAD_PARA_DETECTAR_CAIDA)
                {
                    tiempoEnVelocidadIdentica += dBase.GameTime.ElapsedGameTime.Milliseconds;
                }
                else
                {
                    tiempoEnVelocidadIdentica = 0;
                }
            }
            else
            {
                tiempoEnVelocidadIdentica = 0;
            }

            // A forced landing clears volando and goes to the standing state that matches the
            // selection, so the character cannot stay stuck in saltando on a surface the landing
            // check missed.
            if (tiempoEnVelocidadIdentica > TIEMPO_MAXIMO_EN_VELOCIDAD_IDENTICA)
            {
                tiempoEnVelocidadIdentica = 0;
                volando = false;
                if (EsteEsElPersonajeSeleccionadoActualmente)
                {
                    CambiarEstado(cEstado.paradoSeleccionado);
                }
                else
                {
                    UltimaPosicionCuandoParadoNoSeleccionado = Position2D;
                    CambiarEstado(cEstado.paradoNoSeleccionado);
                }
            }

            // The previous vertical speed is stored after the check so the next frame can compare
            // against it.
            VelocityYAnterior = Velocity.Y;
            tiempoAntesDePermitirEvento += dBase.GameTime.ElapsedGameTime.Milliseconds;

            manejadorCachos.Update();
            temporizadorAntesDePoderVolverASaltar.Update();
            temporizadorAntesDePoderVolverAnimacionSalto.Update();
            temporizadorFriccionPlataformas.Update();
            temporizadorAntesDePoderMatar.Update();
            TemporizadorInmuneAAhogamiento.Update();
        }

        // Planing (draw methods)
        public override void MeterEnListaobjetos3D()
        {
            // Registers the overlays with the 3D object list along with the body.
            base.MeterEnListaobjetos3D();
            if (fondoPoderSobrecargador != null) fondoPoderSobrecargador.MeterEnListaobjetos3D();
            if (cola != null) cola.MeterEnListaobjetos3D();
            if (fondoIndicadorPersonajeSeleccionado != null) fondoIndicadorPersonajeSeleccionado.MeterEnListaobjetos3D();
            if (manejadorCachos != null) manejadorCachos.MeterEnListaobjetos3D();
            if (fondoPersonajeAngelODemonio != null) fondoPersonajeAngelODemonio.MeterEnListaobjetos3D();
        }

        /// <summary>
        /// Draw order is the glow behind, then the tail, then the body. The indicator, jump dust,
        /// fragments and death sprite have separate Draw methods.
        /// </summary>
        public override void Draw()
        {
            if (DrawingEnabled)
            {
                fondoPoderSobrecargador.Draw();

                cola.Draw();
                base.Draw();
            }
        }

        public void DrawIndicadorPersonajeSeleccionado()
        {
            fondoIndicadorPersonajeSeleccionado.Draw();
        }

        // Utilidades y lógica auxiliar

        private void GestionarControlParado()
        {
            // Builds the jump direction from the left stick. A centred stick means straight up, X
            // is negated to match Lanzar's sign convention, and Y has a floor of 0.25.
            var alfa = dBase.Input.GetLeftThumb();
            if (alfa == Vector2.Zero)
            {
                alfa = Vector2.UnitY; // Si no hay input de palanca, salto vertical hacia arriba
            }

            // Lanzar also subtracts the launch vector, so the two negations cancel for X. For
            // example, stick X 0.5 becomes −0.5 here and ends as an X speed of +600 with power
            // 300.
            alfa.X = -alfa.X;

            // Stick Y is floored at 0.25 before Saltar
            // raises it further.
            if (alfa.Y < 0.25f) alfa.Y = 0.25f;

            // If another character was selected this frame, drop back to standing unselected and
            // store this spot as the freeze anchor.
            if (!EsteEsElPersonajeSeleccionadoActualmente)
            {
                UltimaPosicionCuandoParadoNoSeleccionado = Position2D;
                CambiarEstado(cEstado.paradoNoSeleccionado);
                return;
            }

            // The press jumps with power 300. forzarSalto is true here, so the first jump does not
            // need permitirDobleSalto. poderTiro is cleared afterwards in case Saltar declined to
            // launch.
            if (seEstaPulsandoEsteFrame)
            {
                poderTiro = 300;
                Saltar(estado == cEstado.paradoSeleccionado, alfa);
                poderTiro = 0;
            }
        }

        /// <summary>
        /// Adds walking acceleration from the stick or, with a centred stick, at full strength from
        /// the d-pad or shoulders. It returns whether walking happened, and it skips movement while
        /// riding a moving platform.
        /// </summary>
        private bool MoverHorizontalmenteParado()
        {
            bool huboMoviemiento = false;
            //Si no está sobre plataforma móvil circular, o sea, se le ha marcado para ser transportado por ella, nos movemos
            if (plataformaMovilDeAnclaje == null)
            {
                if (moviendoHaciaIzquierda || moviendoHaciaDerecha)
                {
                    // Keeping the jump-animation timer loaded while walking stops the jump
                    // animation from starting.
                    temporizadorAntesDePoderVolverAnimacionSalto.ActualTimeSinProteccion = tiempoAntesDePoderVolverASaltar;

                    // Example: stick X 0.1 is raised to 0.22, −0.05 to −0.22, and 0.6 stays as it
                    // is.
                    float vx = dBase.Input.GetLeftThumb().X;
                    if (vx < 0 && vx > -MOVIMIENTO_HORIZONTAL_EN_SUELO_MINIMO) vx = -MOVIMIENTO_HORIZONTAL_EN_SUELO_MINIMO;
                    if (vx > 0 && vx < MOVIMIENTO_HORIZONTAL_EN_SUELO_MINIMO) vx = MOVIMIENTO_HORIZONTAL_EN_SUELO_MINIMO;
                    // With the stick centred, the d-pad or a shoulder walks at full stick.
                    if (vx == 0) vx = moviendoHaciaIzquierda ? -1 : 1;

                    // The acceleration scales with frame time and run-up. Each frame, 10% of the
                    // target speed is also added to the carried momentum, which
                    // GestionarFricciones clamps to ±40.
                    Velocity += (0.63f + 0.03f * contadorCarrerilla) * dBase.LastMilliseconds * (VELOCIDAD_MAXIMA_PERSONAJE_EN_SUELO * vx) * Vector2.UnitX;
                    ultimaVelocidadXParaFriccionPlataformas += 0.1f * (VELOCIDAD_MAXIMA_PERSONAJE_EN_SUELO * vx);
                    // The walking animation rate follows stick tilt with a floor of 18. Stick 0.5
                    // gives 13.5, which is raised to 18, and a full stick gives 27.
                    velocidadAnimacion = 27f * Math.Abs(dBase.Input.GetLeftThumb().X);
                    if (velocidadAnimacion < 18f) velocidadAnimacion = 18f;
                    ActivarAnimacion(cTipoAnimacion.andando, AnimacionActualTerminada, false);

                    huboMoviemiento = true;
                    if (!sonidoMoverse.IsPlaying)
                    {
                        sonidoMoverse.Play();
                    }
                }
            }
            // Any frame without walking drops the run-up to zero.
            if (!huboMoviemiento)
            {
                contadorCarrerilla = 0;
            }

            // Se orienta el personaje según la dirección pulsada
            if (moviendoHaciaIzquierda) Espejo = false;
            if (moviendoHaciaDerecha) Espejo = true;

            return huboMoviemiento;
        }

        /// <summary>
        /// Applies wind scaled by ground plus platform friction, then the decaying carried momentum
        /// scaled by platform friction, and finally caps X speed at ±540. Callers run it after
        /// walking so that cap also limits walking speed.
        /// </summary>
        private void GestionarFricciones()
        {
            Velocity += 0.00252f * dBaseExtendida.FuerzaViento * (dBaseExtendida.FriccionActualEnSuelo + friccionUltimaPlataforma) * dBase.LastMilliseconds * Vector2.UnitX;

            // Clamp first, then decay 0.05 per millisecond toward zero without crossing it. At 16
            // ms per frame a full 40 takes 50 frames to vanish.
            if (ultimaVelocidadXParaFriccionPlataformas > MAX_FRICCION_PARA_PLATAFORMAS)
            {
                ultimaVelocidadXParaFriccionPlataformas = MAX_FRICCION_PARA_PLATAFORMAS;
            }
            if (ultimaVelocidadXParaFriccionPlataformas < -MAX_FRICCION_PARA_PLATAFORMAS)
            {
                ultimaVelocidadXParaFriccionPlataformas = -MAX_FRICCION_PARA_PLATAFORMAS;
            }

            if (ultimaVelocidadXParaFriccionPlataformas > 0)
            {
                ultimaVelocidadXParaFriccionPlataformas -= VELOCIDAD_ANULACION_FRICCION * dBase.LastMilliseconds;
                if (ultimaVelocidadXParaFriccionPlataformas < 0) ultimaVelocidadXParaFriccionPlataformas = 0;
            }

            if (ultimaVelocidadXParaFriccionPlataformas < 0)
            {
                ultimaVelocidadXParaFriccionPlataformas += VELOCIDAD_ANULACION_FRICCION * dBase.LastMilliseconds;
                if (ultimaVelocidadXParaFriccionPlataformas > 0) ultimaVelocidadXParaFriccionPlataformas = 0;
            }

            // On a zero-friction platform the carried momentum has no effect.
            Velocity += 0.04f * ultimaVelocidadXParaFriccionPlataformas * friccionUltimaPlataforma * dBase.LastMilliseconds * Vector2.UnitX;

            var v = Velocity;
            if (v.X > VELOCIDAD_MAXIMA_PERSONAJE_EN_SUELO) v.X = VELOCIDAD_MAXIMA_PERSONAJE_EN_SUELO;
            if (v.X < -VELOCIDAD_MAXIMA_PERSONAJE_EN_SUELO) v.X = -VELOCIDAD_MAXIMA_PERSONAJE_EN_SUELO;
            Velocity = v;
        }

        /// <summary>
        /// Picks the idle reaction of a standing unselected character. Being near an airborne
        /// selected character means scared, facing it means looking, and otherwise a new random
        /// idle loop starts when the current one ends. Nothing changes while the jump button is
        /// held.
        /// </summary>
        private void ComprobarActivacionNuevaAnimacionParadaNormal()
        {
            if (!seEstaPulsandoEsteFrame)
            {
                if (HayQueAsustarse())
                {
                    if (estadoParado != cEstadoParado.asustado)
                    {
                        ActivarAnimacion(cTipoAnimacion.paradoAsustado, true, true);
                        estadoParado = cEstadoParado.asustado;
                    }
                }
                else
                {
                    if (HayQueMirar())
                    {
                        ActivarAnimacion(cTipoAnimacion.paradoMirando, false, false);
                        estadoParado = cEstadoParado.mirando;
                    }
                    else
                    {
                        if (AnimacionActualTerminada)
                        {
                            ActivarAnimacionNormalAleatoria();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the idle sub-state machine. The last check hands control to the paradoSeleccionado
        /// state when this character has become the selected one.
        /// </summary>
        private void GestionarEstadoParadoNoSeleccionado()
        {
            switch (estadoParado)
            {
                case cEstadoParado.normal:
                    ComprobarActivacionNuevaAnimacionParadaNormal();
                    break;
                // The scared animation plays at rate 90 and returns to normal once it finishes.
                case cEstadoParado.asustado:
                    velocidadAnimacion = 90;
                    if (AnimacionActualTerminada)
                    {
                        estadoParado = cEstadoParado.normal;
                    }
                    break;
                // Looking ends when this character becomes selected or the selected character
                // lands. While it is airborne, the rate is 0 and the frame is set by hand.
                case cEstadoParado.mirando:
                    if (EsteEsElPersonajeSeleccionadoActualmente)
                    {
                        ActivarAnimacionNormalAleatoria();
                        estadoParado = cEstadoParado.normal;
                    }
                    else
                    {
                        if (HayQueAsustarse())
                        {
                            if (estadoParado != cEstadoParado.asustado)
                            {
                                ActivarAnimacion(cTipoAnimacion.paradoAsustado, true, true);
                                estadoParado = cEstadoParado.asustado;
                            }
                        }
                        else
                        {
                            if (!dBaseExtendida.PersonajeSeleccionadoActualmente.EnElAire())
                            {
                                ActivarAnimacionNormalAleatoria();
                                estadoParado = cEstadoParado.normal;
                            }
                            else
                            {
                                velocidadAnimacion = 0;
                                // While the selected character is airborne, the looking animation
                                // frame follows the height difference. 400 units maps to the last
                                // frame (index 26 of 27), for example d=200 gives frame 13.
                                // Negative values give frame 0.
                                float d = dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D.Y - this.Position2D.Y;
                                float f = d / 400.0f;
                                int numFrame = (int)(27 * f);
                                if (numFrame > 26) numFrame = 26;
                                if (numFrame < 0)
                                {
                                    numFrame = 0;
                                }
                                contenedorDeAnimaciones.ForceFrameByIndex(numFrame);
                            }
                        }
                    }
                    break;
            }

            if (EsteEsElPersonajeSeleccionadoActualmente)
            {
                ActivarAnimacionNormalAleatoria();
                CambiarEstado(cEstado.paradoSeleccionado);
            }



        }

        /// <summary>
        /// Any separation clears the moving-block flag, whichever body was involved.
        /// </summary>
        public void ManejadorDeEventosDeDeteccionDeSeparaciones(Fixture fixA, Fixture fixB)
        {
            estaSobreBloqueMovilRedondoOCuadrado = false;
        }

        // This event handler is called when a collision for our character is detected.
        public bool ManejadorDeEventosDeDeteccionDeColisiones(Fixture fixA, Fixture fixB, FarseerPhysics.Dynamics.Contacts.Contact manifold)
        {
            // A contact is normally skipped while dying, dead or freed. During the first 400 ms
            // after Reset it is processed anyway, so a character placed on a platform at reset
            // still lands.
            bool consideradoColisionValida = true;

            if (MuriendoOMuertoOLiberado)
            {
                consideradoColisionValida = false;
            }

            if (tiempoAntesDePermitirEvento<400)
            {
                consideradoColisionValida = true;
            }

            // Cleared before the checks, so only a contact with a round or square moving block
            // sets it again.
            estaSobreBloqueMovilRedondoOCuadrado = false;

            if (consideradoColisionValida)
            {
                // He detectado una colisión
                if (fixA.Body.data.GenericIndex == Body.data.GenericIndex)
                {
                    // The pair is ordered so fixtureA is always this character, matched by
                    // GenericIndex, and fixtureB is the other body.
                    fixtureA = fixA;
                    fixtureB = fixB;
                }
                else
                {
                    fixtureA = fixB;
                    fixtureB = fixA;
                }
                //fixtureA es el personaje
                //fixtureB en general es una plataforma o burbuja

                if (fixtureB.Body.EsTecho || fixtureB.Body.EsPared)
                {
                    // Touching a ceiling or a wall pops any carrying bubble and skips all platform
                    // handling.
                    if (BurbujaAsociada != null)
                    {
                        BurbujaAsociada.Explotar(false);
                    }
                }
                else
                {
                    //Si llegamos hasta aquí es que estamos colisionando con una plataforma deslizante o normal
                    if (fixtureB.Body.EsPlataforma)
                    {
                        // Platform contacts pop the bubble too, and a moving block flags immediate
                        // landing for the saltando state.
                        if (fixtureB.Body.EsBloqueMovilCuadrado || fixtureB.Body.EsBloqueMovilRedondo)
                        {
                            estaSobreBloqueMovilRedondoOCuadrado = true;
                        }

                        if (BurbujaAsociada != null)
                        {
                            BurbujaAsociada.Explotar(false);
                        }
                        // Only ordinary static platforms, and only after the jump cooldown has
                        // ended, call Desenganchar. It puts the character into saltando so the
                        // landing check there settles it, and it leaves enslaved characters alone.
                        if (
                            !fixtureB.Body.EsPersonaje &&
                            !fixtureB.Body.EsParticula &&
                            !fixtureB.Body.EsBloqueMovilRedondo && !fixtureB.Body.EsBloqueMovilCuadrado
                            && temporizadorAntesDePoderVolverASaltar.GetZero()
                            )
                        {
                            Desenganchar();
                        }

                        permitirDobleSalto = false;//Porque en cuanto se pisa una plataforma de nuevo solo se te permite saltar 1 vez, no 2.

                        Vector2 posB = fixtureB.Body.Position;

                        // Compares the character's lower edge (0.45 of its height below centre)
                        // against the platform's top (half its height above centre). A positive
                        // difference means the contact came from above.
                        float myY = Position2D.Y - 0.45f * fixtureA.Body.scale.Y;
                        float platY = posB.Y + 0.5f * fixtureB.Body.scale.Y;

                        float diffY = myY - platY;
                        bool comprobarAlturaVertical = myY > platY; //Comprobacion por altura

                        if (diffY >= 0)
                        {
                            volando = false;//Al caer ahora en plataforma si volando quieres por gravedad, ya no lo estás
                        }

                        // Friction is recorded only for contacts from above, so touching a
                        // platform's side keeps the previous value.
                        if (comprobarAlturaVertical)
                        {
                            friccionUltimaPlataforma = fixB.Body.Friccion;
                        }

                        // Landing on top of a moving platform anchors the character with its
                        // current horizontal offset. A repeated contact with the same platform
                        // clears comprobarAlturaVertical, so no dust and no timer reset follow.
                        if (fixtureB.Body.EsPlataformaMovil && comprobarAlturaVertical != false)
                        {
                            if (plataformaMovilDeAnclaje == fixtureB.Body.data)
                            {
                                //Si ya estamos en ella, no es necesario modificar su velocidad para movernos sobre ella y que
                                //desaparezcan los 'jittering' que se producen con fuerzas demasiado elevadas.
                                comprobarAlturaVertical = false;
                            }
                            else
                            {
                                plataformaMovilDeAnclaje = fixtureB.Body.data;
                                offsetRespectoAPlataforma = plataformaMovilDeAnclaje.Position2D.X - this.Position2D.X;
                            }
                        }

                        // Efecto
                        if (comprobarAlturaVertical && (!fixtureB.Body.EsPersonaje) && DrawingEnabled)
                        {
                            particulaSalto.AddParticle(
                                base.Position - 0.5f * Scale.Y * Vector3.UnitY,
                                new Vector3(0, 0, 0)
                                );
                        }
                        //Reseteamos salto porque hemos detectado colisión con una plataforma (lo podemos hacer en infinitas ocasiones)
                        if (comprobarAlturaVertical)
                        {
                            // A top contact also ends the jump cooldown, so the next jump is
                            // available at once.
                            numSaltosAntesDeTocarSuelo = 0;
                            temporizadorAntesDePoderVolverASaltar.ActualTime = 0;

                        }

                        // The jump count resets on any platform contact, not only contacts from
                        // above.
                        numSaltosAntesDeTocarSuelo = 0;

                    }
                }//Fin comprobación de techos, paredes y plataformas

            }//Fin En caso de NO estar muriendo

            return true; //Se devuelve siempre true para que la colisión se procese
        }//manejador deteccion colisiones

        // Método Reset
        public void Reset()
        {
            // Returns the character to its level-start condition. It is called by the constructor
            // and can be called again to restart.
            contadorTiempoEnEstadoSaltando = 0;
            contadorParadoSeleccionado = 0;
            DrawingEnabled = true;
            MontadoEnAlgo = false;
            EnSubmarino = false;
            UltimaPosicionCuandoParadoNoSeleccionado = Position2D;
            // Starts the grace period during which Matar does nothing.
            temporizadorAntesDePoderMatar.ActualTime = 0.25f;
            LuzMaxima = 0;
            Fading = 1; // Visible
            temporizadorForzandoNoVolar.ActualTime = 0;
            poderTiro = 0;
            // Restarts the 400 ms window in which the collision handler accepts contacts even
            // while dead.
            tiempoAntesDePermitirEvento = 0;
            tiempoEnMuerteOLiberado = 0;

            plataformaMovilDeAnclaje = null;
            BurbujaAsociada = null;

            // Desenganchar may set saltando here, but the state is overwritten further down by the
            // king or plugmon starting state.
            Desenganchar();

            ResetearContadorSaltos();

            manejadorCachos.Reset();
            rectaFondoPersonajeAngelODemonio.setAB2D(cFondo.POSICIONATOMARPORCULO2D, cFondo.POSICIONATOMARPORCULO2D);
            fondoPersonajeAngelODemonio.Position2D = cFondo.POSICIONATOMARPORCULO2D;
            fondoPersonajeAngelODemonio.Fading = 1;

            cantidadPoderSobreCargador = 0;
            fondoPoderSobrecargador.Fading = 0;
            mostrarFondoPoderSobrecargador = true;
            // The king starts standing. A plugmon starts enslaved, with its animation reset and
            // stepped once so the first frame is visible at once.
            if (Rey)
            {
                CambiarEstado(cEstado.paradoNoSeleccionado);
            }
            else
            {
                CambiarEstado(cEstado.esclavizado);
                ActivarAnimacion(cTipoAnimacion.esclavizado, true, true);
            }
            temporizadorSobrecargaTemporal.ActualTime = 0;
            haEmpezadoASobrecargar = false;
            InhabilitarInput = false;
            this.contadorCarrerilla = 0; 
            
            // Reset sonidos
            ResetearSonidos();
        }

        // Input
        private void ComprobarInput()
        {
            // All flags are cleared first, so they stay false while play input is locked, the
            // character is disabled, or a story sequence is active.
            seEstaPulsandoEsteFrame = false;
            seEstabaPulsandoElFrameAnterior = false;
            moviendoHaciaIzquierda = false;
            moviendoHaciaDerecha = false;

            if (!(dBaseExtendida.inputBloqueadoPorNoJugando || InhabilitarInput || dBaseExtendida.AlgunaHistoriaActivada))
            {
                // The OK button is read with GetButtonPressedAS for this frame's flag and with
                // GetButtonPressedLS for the previous-frame flag. Saltar combines the two to
                // reject a held press after the first jump.
                seEstaPulsandoEsteFrame = dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK);
                seEstabaPulsandoElFrameAnterior = dBase.Input.GetButtonPressedLS(cPad.botonEstandarOK);

                moviendoHaciaIzquierda = dBase.Input.GetButtonPressedAS(cPad.DPadLeft) || dBase.Input.GetButtonPressedAS(cPad.LeftShoulder);
                moviendoHaciaDerecha = dBase.Input.GetButtonPressedAS(cPad.DPadRight) || dBase.Input.GetButtonPressedAS(cPad.RightShoulder);

                // Any walking press restarts the indicator delay.
                if (moviendoHaciaIzquierda || moviendoHaciaDerecha)
                {
                    contadorParadoSeleccionado = 0;
                }
            }
        }

        /// <summary>
        /// Pins the body at the stored anchor and stops it. It is used by every fully frozen state,
        /// and the position is written each frame, so gravity and collisions cannot move it.
        /// </summary>
        private void CongelarTotalmente()
        {
            Position2D = UltimaPosicionCuandoParadoNoSeleccionado;
            fix.Body.LinearVelocity = Vector2.Zero;
        }

        /// <summary>
        /// Stops horizontal motion while standing, except on ice where sliding continues. It also
        /// starts a fall when the character stands on nothing.
        /// </summary>
        private void CongelarHorizontalmente()
        {
            var v = fix.Body.LinearVelocity;
            if (!dBaseExtendida.EstamosSobreHielo)
            {
                v.X = 0;
                fix.Body.LinearVelocity = v;
            }
            // On a moving block or an anchored platform the fall counter stays at zero. Otherwise,
            // since the threshold is 0 seconds, one frame with |Vy| over 4 already forces the
            // launch.
            if (estaSobreBloqueMovilRedondoOCuadrado == false)
            {
                if (Math.Abs(v.Y) > MIN_VELOCIDAD_PARA_DETECTAR_CAIDA && plataformaMovilDeAnclaje == null)
                {
                    contadorAntesDeForzarVolandoPorCaidaLibre += dBase.LastMilliseconds / 1000.0f;
                }
                else
                {
                    contadorAntesDeForzarVolandoPorCaidaLibre = 0;
                }

                if (contadorAntesDeForzarVolandoPorCaidaLibre > tiempoAntesDeForzarVolandoPorCaidaLibre)
                {
                    // The forced launch uses d (0, 1) and power 5. Lanzar flips d to (0, −1) and
                    // subtracts 20 × that vector, giving an upward speed of 20, minus any run-up
                    // term. The state becomes saltando.
                    this.Lanzar(Vector2.UnitY, 5f, true, VALOR_MOVIMIENTO_HORIZONTAL_AEREO_DEFAULT, Vector2.Zero);
                }
            }
        }

        /// <summary>
        /// Launches a jump if the rules allow it: at most two jumps before touching a platform, the
        /// cooldown timer at zero, and either a forced jump or a second jump allowed by
        /// permitirDobleSalto.
        /// </summary>
        private void Saltar(bool forzarSalto, Vector2 dirSalto)
        {
            // Si pulsa muy rápido (para evitar que pulse 2 veces 'sin querer') y lleva 1 salto, entonces no salta.
            bool permiteSaltar = true;
            // After the first jump, a button held on both this frame and the last does not trigger
            // the second jump; the player has to press again.
            if (numSaltosAntesDeTocarSuelo == 1 && seEstaPulsandoEsteFrame && seEstabaPulsandoElFrameAnterior)
            {
                permiteSaltar = false;
            }

            if (permiteSaltar && numSaltosAntesDeTocarSuelo < 2 && temporizadorAntesDePoderVolverASaltar.GetZero())
            {
                // Lanzar sets permitirDobleSalto to false and Saltar sets it back to true after
                // launching, so only a Saltar launch allows the next unforced jump.
                if ((permitirDobleSalto || forzarSalto))
                {
                    temporizadorAntesDePoderVolverASaltar.ActualTime = tiempoAntesDePoderVolverASaltar;
                    temporizadorAntesDePoderVolverAnimacionSalto.ActualTimeSinProteccion = 0;
                    numSaltosAntesDeTocarSuelo++;

                    // An incremental jump uses 15% of the power (300 gives 45) and arms
                    // temporizadorSaltando for SaltarUnaVezEnElAire.
                    float realPoderTiro = poderTiro;
                    if (saltoIncremental)
                    {
                        realPoderTiro = 15.0f / 100.0f * poderTiro; // 15% del poder de tiro

                        PrepararSaltoIncremental();
                    }

                    // Limitar ángulo mínimo de salto
                    if (dirSalto.Y < 0.5f) dirSalto.Y = 0.5f;
                    // The first jump has a steeper floor of 0.75 and adds foot dust. Y is already
                    // at least 0.5 here, so the later steps set it to 1.
                    if (numSaltosAntesDeTocarSuelo == 1)
                    {
                        if (dirSalto.Y < 0.75f) dirSalto.Y = 0.75f;

                        particulaSalto.AddParticle(
                            base.Position - 0.5f * Scale.Y * Vector3.UnitY,
                            Vector3.Zero
                            );
                    }

                    // Horizontal tilt is limited to ±0.5, so with Y at 1 a jump never leans more
                    // than about 27 degrees from vertical.
                    if (dirSalto.X > 0.5f) dirSalto.X = 0.5f;
                    if (dirSalto.X < -0.5f) dirSalto.X = -0.5f;

                    if (dirSalto.Y < 0.2f) dirSalto.Y = 0.2f;
                    if (dirSalto.Y > 0) dirSalto.Y = 1;

                    // Cleared so the saltando handler does not land at once on the block being
                    // jumped off.
                    estaSobreBloqueMovilRedondoOCuadrado = false;

                    // Launches with the default air steering of 9 and no base velocity, which sets
                    // the state to saltando.
                    Lanzar(dirSalto, realPoderTiro, true, VALOR_MOVIMIENTO_HORIZONTAL_AEREO_DEFAULT, Vector2.Zero);

                    permitirDobleSalto = true;

                    sonidoSaltar.Play();
                }
            }
        }

        /// <summary>
        /// Arms the in-air boost window, but only for jumps started from the selected standing
        /// state.
        /// </summary>
        private void PrepararSaltoIncremental()
        {
            if (estado == cEstado.paradoSeleccionado)
            {
                temporizadorSaltando.ActualTime = tiempoSaltando;
            }
        }

        /// <summary>
        /// While the boost window is open, input is enabled, incremental jumps are on and the
        /// button is held, each call relaunches along the current velocity direction (X negated for
        /// Lanzar) with power 180. The window timer advances on every call.
        /// </summary>
        private void SaltarUnaVezEnElAire()
        {
            if (!InhabilitarInput && saltoIncremental && dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK) && !temporizadorSaltando.GetZero())
            {
                var uX = dBase.Input.GetLeftThumb();
                if (uX == Vector2.Zero) uX = Vector2.UnitY;
                var d = uX;
                d = Vector2.Normalize(Velocity);
                d.X = -d.X;

                Lanzar(d, valorMaximoSaltoIncremental, true, VALOR_MOVIMIENTO_HORIZONTAL_AEREO_DEFAULT, Vector2.Zero);
            }
            temporizadorSaltando.Update();
        }

        /// <summary>
        /// Lanzar's facing choice is replaced by a random one, with a 50% chance of each side.
        /// </summary>
        public void LanzarConEspejoAleatorio(Vector2 d, float poderLanzamiento, bool volar, float velocidadHorizontalEnElAire, Vector2 velocidadBase)
        {
            this.Lanzar(d, poderLanzamiento, volar, velocidadHorizontalEnElAire, velocidadBase);
            this.Espejo = dBase.Random.Next(0, 100)<50; // Random booleano
        }

        /// <summary>
        /// Sets the body's velocity from a direction and power and, when volar is true, puts it
        /// into saltando. A zero or NaN direction, or a dying, dead or freed character, launches
        /// nothing and stops the jump sound.
        /// </summary>
        public void Lanzar(Vector2 d, float poderLanzamiento, bool volar = true, float velocidadHorizontalEnElAire = VALOR_MOVIMIENTO_HORIZONTAL_AEREO_ENCHUFE, Vector2 velocidadBase = default(Vector2))
        {
            var dirLanzamiento = d;
            dirLanzamiento.Y = -dirLanzamiento.Y; // Invertir Y
            // Example: d (0.5, 1) with power 300 flips to (0.5, −1), giving a speed of 1200 ×
            // that, subtracted from velocidadBase. With no base and no run-up, Velocity is (−600,
            // 1200). The facing becomes not mirrored because the flipped X is positive.
            bool condicionesCorrectas = true;

            this.velocidadHorizontalEnElAire = velocidadHorizontalEnElAire;

            if (dirLanzamiento == Vector2.Zero)
            {
                condicionesCorrectas = false;
            }

            if (float.IsNaN(dirLanzamiento.X)) condicionesCorrectas = false;
            if (float.IsNaN(dirLanzamiento.Y)) condicionesCorrectas = false;

            // A launch ends any double-jump allowance and any platform ride, and resets the plane
            // rotation.
            if (condicionesCorrectas && !MuriendoOMuertoOLiberado)
            {
                permitirDobleSalto = false;
                plataformaMovilDeAnclaje = null;
                this.PlaneRotation = 0;

                if (dirLanzamiento.X > 0)
                {
                    this.Espejo = false;
                }
                else
                {
                    this.Espejo = true;
                }

                float fuerza = poderLanzamiento * FUERZA_LANZAMIENTO;
                int sentido = 1;
                if (dirLanzamiento.X < 0) sentido = -1;

                // The run-up term is 400 × contadorCarrerilla in the flipped X direction, added on
                // top of the launch and then spent.
                Velocity = velocidadBase - (fuerza * dirLanzamiento + 400 * contadorCarrerilla * sentido * Vector2.UnitX);
                this.contadorCarrerilla = 0;
                poderTiro = 0;

                // The jump animation switches without a reset and only when its timer is zero, so
                // an animation that is already playing is not restarted. volando is set only while
                // temporizadorForzandoNoVolar is zero, and it keeps the landing check from firing
                // during the launch.
                if (volar)
                {
                    if (temporizadorAntesDePoderVolverAnimacionSalto.GetZero()) // Si se ha activado a través del autoLanzamiento no nos dejaría ver la 1ª animación
                    {
                        ActivarAnimacion(cTipoAnimacion.saltando, false, false);
                    }
                    CambiarEstado(cEstado.saltando);

                    if (temporizadorForzandoNoVolar.GetZero() && plataformaMovilDeAnclaje == null)
                    {
                        volando = true;
                    }
                }

                // Clears the input device state after a launch.
                dBase.Input.Reset(0f, 0f);
            }
            else
            {
                sonidoSaltar.Stop(); // Stop if failed launch
            }
        }

        /// <summary>
        /// Air steering adds velocidadHorizontalEnElAire × 0.063 per millisecond. At 16 ms that is
        /// about 9.1 for the default 9 and 24.2 for 24. Wind pushes 2.5 times harder (0.004 against
        /// 0.0016) when no direction is held.
        /// </summary>
        private void MoverHorizontalmenteEnElAire()
        {
            if (moviendoHaciaIzquierda)
            {
                Velocity -= new Vector2(velocidadHorizontalEnElAire * 0.063f * dBase.LastMilliseconds, 0);
            }
            if (moviendoHaciaDerecha)
            {
                Velocity += new Vector2(velocidadHorizontalEnElAire * 0.063f * dBase.LastMilliseconds, 0);
            }

            if (!moviendoHaciaDerecha && !moviendoHaciaIzquierda)
            {
                Velocity += 0.004f * dBaseExtendida.FuerzaViento * Vector2.UnitX * dBase.LastMilliseconds;
            }
            else
            {
                Velocity += 0.0016f * dBaseExtendida.FuerzaViento * Vector2.UnitX * dBase.LastMilliseconds;
            }
        }

        /// <summary>
        /// The single point where the state field changes. It has no side effects; each caller
        /// chooses animations and anchors itself.
        /// </summary>
        private void CambiarEstado(cEstado estadoObjetivo)
        {
            estado = estadoObjetivo;
        }

        /// <summary>
        /// Clears the jump count and cooldown so the next Saltar may launch at once.
        /// </summary>
        public void ResetearContadorSaltos()
        {
            numSaltosAntesDeTocarSuelo = 0;
            temporizadorAntesDePoderVolverASaltar.ActualTime = 0;
        }

        /// <summary>
        /// Drowning and an earlier release block this. Each plugmon adds to the level's released
        /// count once.
        /// </summary>
        public void Liberar()
        {
            if (estado != cEstado.ahogado && estado != cEstado.liberado)
            {
                if (!Rey)
                {
                    dBaseExtendida.NumPlugemonsLiberadosEsteNivel++;
                }
                CambiarEstado(cEstado.liberado);
            }
        }

        /// <summary>
        /// Hooking is refused while dying, dead or freed. A blocking hook sets enganchado and a
        /// non-blocking one sets enganchadoNoBloqueante; neither state has its own per-frame
        /// handler.
        /// </summary>
        public void Enganchar(bool bloqueante, string zona)
        {
            if (!MuriendoOMuertoOLiberado)
            {
                if (bloqueante)
                {
                    CambiarEstado(cEstado.enganchado);
                }
                else
                {
                    CambiarEstado(cEstado.enganchadoNoBloqueante);
                }
            }
        }

        /// <summary>
        /// Only the king can overcharge, only with enough collected power, and only when not
        /// hooked, airborne, enslaved or already overcharging. On success it freezes in place and
        /// arms the HaEmpezadoASobrecargar flag.
        /// </summary>
        public bool Sobrecargar()
        {
            if (!MuriendoOMuertoOLiberado)
            {
                if (Rey && PuedeSobrecargar && !EnganchadoOSaltandoOSobreCargandoOEsclavizado)
                {
                    UltimaPosicionCuandoParadoNoSeleccionado = Position2D;
                    CambiarEstado(cEstado.sobrecargando);
                    haEmpezadoASobrecargar = true;
                    return true; // Indica que empezó a sobrecargar
                }
            }
            return false;
        }

        /// <summary>
        /// Enslaving is for plugmons only. The animation is reset only if the current one has
        /// ended, and it then starts from a random frame so enslaved characters do not move in
        /// sync.
        /// </summary>
        public void Esclavizar()
        {
            if (!MuriendoOMuertoOLiberado && !Rey)
            {
                CambiarEstado(cEstado.esclavizado);
                ActivarAnimacion(cTipoAnimacion.esclavizado, AnimacionActualTerminada, false);
                contenedorDeAnimaciones.SetAleatFrame();
            }
        }

        /// <summary>
        /// Only an enslaved plugmon is moved to pos and set standing unselected; other states are
        /// left unchanged.
        /// </summary>
        public void Desesclavizar(Vector2 pos)
        {
            if (!MuriendoOMuertoOLiberado && !Rey)
            {
                if (estado == cEstado.esclavizado)
                {
                    CambiarEstado(cEstado.paradoNoSeleccionado);
                    Position2D = pos;
                }
            }
        }

        /// <summary>
        /// Returns the character to saltando from any state except enslaved, and the airborne
        /// landing checks settle it from there.
        /// </summary>
        public void Desenganchar()
        {
            if (!Esclavizado)
            {
                CambiarEstado(cEstado.saltando);
            }
        }

        public bool EnganchadoBloqueanteOSaltando => estado == cEstado.enganchado || estado == cEstado.saltando;
        public bool EnganchadoOSaltandoOSobreCargandoOEsclavizado => estado == cEstado.enganchado || estado == cEstado.enganchadoNoBloqueante || estado == cEstado.saltando || estado == cEstado.sobrecargando || estado == cEstado.sobrecargaTemporal || estado == cEstado.esclavizado;
        /// <summary>
        /// Motion blur applies only to the selected character, checked by index, in one of the
        /// listed states.
        /// </summary>
        public bool AplicarMotionBlur => EnganchadoOSaltandoOSobreCargandoOEsclavizado && dBaseExtendida.IndicePersonajeSeleccionado == index;

        /// <summary>
        /// A timed overcharge that lasts 1 unit of the timer and hides the overcharge glow until
        /// Reset sets mostrarFondoPoderSobrecargador to true again.
        /// </summary>
        public void SobrecargarTemporalmente()
        {
            if (!MuriendoOMuertoOLiberado && Rey && PuedeSobrecargar && !EnganchadoOSobrecargandoOEsclavizado)
            {
                temporizadorSobrecargaTemporal.ActualTime = 1f;
                UltimaPosicionCuandoParadoNoSeleccionado = Position2D;
                CambiarEstado(cEstado.sobrecargaTemporal);
                ActivarAnimacion(cTipoAnimacion.sobrecargaTemporal, true, false);
                mostrarFondoPoderSobrecargador = false;
            }
        }

        /// <summary>
        /// Changing Rey switches the prefix and the tail texture set at once. The body's animation
        /// set changes at the next ActivarAnimacion call, since that method chooses the R or P
        /// fields from Rey.
        /// </summary>
        public bool Rey
        {
            get => rey;
            set
            {
                rey = value;
                if (rey)
                {
                    prefijo = "r_";
                    cola.Prefijo = "colaRey";
                }
                else
                {
                    prefijo = "p_";
                    cola.Prefijo = "cola";
                }
            }
        }

        /// <summary>
        /// Sets the facing directly; true is the orientation used when walking right.
        /// </summary>
        private void SetEspejo(bool derecha)
        {
            Espejo = derecha;
        }

        private void ActivarAnimacionNormalAleatoria()
        {
            // The roll is in [0, 90). That gives three equal thirds:
            // main loop, blink 1 and blink 2.
            int rand = dBase.Random.Next(0, 90);
            // For example, a roll of 45 falls in the second third and plays blink 1. Each pick
            // resets the chosen animation.
            if (rand < 30)
            {
                ActivarAnimacion(cTipoAnimacion.paradoBuclePrincipal, true, false);
            }
            else if (rand < 60)
            {
                ActivarAnimacion(cTipoAnimacion.paradoParpadeo1, true, false);
            }
            else
            {
                ActivarAnimacion(cTipoAnimacion.paradoParpadeo2, true, false);
            }
        }

        /// <summary>
        /// Looking needs three things: this character is not the selected one, the selected
        /// character is airborne, and this character faces it.
        /// </summary>
        private bool HayQueMirar()
        {
            if (EsteEsElPersonajeSeleccionadoActualmente) return false;


            bool huboCoincidenciaEnOrientacion = true;

            // Espejo false means facing left, as set by walking left. Facing left with the
            // selected character further right, or facing right with it further left, counts as
            // facing away.
            if (!Espejo && Position2D.X < dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D.X)
            {
                huboCoincidenciaEnOrientacion = false;
            }
            if (Espejo && Position2D.X > dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D.X)
            {
                huboCoincidenciaEnOrientacion = false;
            }

            if (dBaseExtendida.PersonajeSeleccionadoActualmente.EnElAire())
            {
                if (huboCoincidenciaEnOrientacion) return true;
            }
            return false;
        }

        /// <summary>
        /// Scared when another, airborne selected character is less than 90 units away.
        /// </summary>
        private bool HayQueAsustarse()
        {
            if (dBaseExtendida.PersonajeSeleccionadoActualmente.index != index && dBaseExtendida.PersonajeSeleccionadoActualmente.EnElAire())
            {
                if (Vector2.Distance(Position2D, dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D) < 90)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Kills a character that stands inside a hazard rectangle: water drowns it and anything
        /// else burns it. Being in a submarine or the immunity timer skip the check.
        /// </summary>
        public void ComprobarAhogamiento(Vector4 areaAccion, string zona, bool agua)
        {
            if (!EnSubmarino && TemporizadorInmuneAAhogamiento.GetZero())
            {
                bool valido = true;
                // The Vector4 holds min X, max X, min Y and max Y, with inclusive bounds. For
                // example, (0, 100, 0, 50) catches a character at (100, 50) but not one at (101,
                // 50).
                if (Position2D.X < areaAccion.X) valido = false;
                if (Position2D.X > areaAccion.Y) valido = false;
                if (Position2D.Y < areaAccion.Z) valido = false;
                if (Position2D.Y > areaAccion.W) valido = false;

                if (valido)
                {
                    if (agua)
                    {
                        Matar(cTipoMuerte.ahogar, zona);
                    }
                    else
                    {
                        Matar(cTipoMuerte.quemar, zona);
                    }
                }
            }
        }

        // debug
        public void EscribirEstado()
        {
        }

        // Temporal Draw Particulas

        public void DrawParticulaSalto()
        {
            // Jump dust is drawn separately from the body so it can go into another draw pass.
            particulaSalto.Draw();
        }

        /// <summary>
        /// Fragments and the angel-or-demon sprite are drawn here, apart from Draw, because they
        /// stay visible after DrawingEnabled is switched off or the body has been parked.
        /// </summary>
        public void DrawCachosYAngelODemonio()
        {
            manejadorCachos.Draw();
            fondoPersonajeAngelODemonio.Draw();
        }
    }
}
