/*
 * Holds the state and behaviour of several game pieces: a set of static object lists on the
 * generic level class, level and achievement subclasses, a particle setup for portal rays, a help
 * panel, a bubble and a moving platform. The help panel, bubble and platform each animate by
 * advancing a cSpline every frame and copying its current point into their scale or position. The
 * panel and bubble read shared state from cBaseExtendida: whether help is active, the selected
 * character and the wind force. The bubble and platform keep a base position that their
 * ResetElemento methods return them to.
 */
namespace SistemaFenlerexNamespace
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using System.Collections.Generic;

    public partial class cNivelPlugemonGenerico
    {
        /// <summary>
        /// Static, so every instance of cNivelPlugemonGenerico and of its subclasses reads and
        /// writes this one value.
        /// </summary>
        private static int INDICE_CLASE;

        protected static cPlano3DAnimado FondoSol = null;

        private static cPortal portalMaestroEntradaAFase = null;

        protected static cFondo fondoNegroLlegadaANivel = null;

        /// <summary>
        /// These static lists are created once and are shared by every level instance. Anything
        /// added to them stays there until some code removes it.
        /// </summary>
        private static List<cPersonajeConCola> static_listaPersonajes = new List<cPersonajeConCola>();

        private static List<Vector2> static_listaPosicionesPersonajes = new List<Vector2>();

        private static List<cSuelo> static_listaSuelos = new List<cSuelo>();

        private static List<cPlano3DPhy> static_listaTechos = new List<cPlano3DPhy>();

        private static List<cPlano3DPhy> static_listaParedes = new List<cPlano3DPhy>();

        private static List<cPlataformaEstatica> static_listaPlataformas_250_125 = new List<cPlataformaEstatica>();

        private static List<cPlataformaEstatica> static_listaPlataformas_500_125 = new List<cPlataformaEstatica>();

        private static List<cPlataformaEstatica> static_listaPlataformas_500_250 = new List<cPlataformaEstatica>();

        private static List<cPlataformaEstatica> static_listaPlataformas_500_500 = new List<cPlataformaEstatica>();

        private static List<cPlataformaEstatica> static_listaPlataformas_500_1000 = new List<cPlataformaEstatica>();

        private static List<cPlataformaEstatica> static_listaPlataformas_1000_500 = new List<cPlataformaEstatica>();

        private static List<cPlataformaEstatica> static_listaPlataformas_1000_1000 = new List<cPlataformaEstatica>();

        private static List<cPlataformaEstatica> static_listaPlataformas_1000_2000 = new List<cPlataformaEstatica>();

        private static List<cPlataformaEstatica> static_listaPlataformas_2000_500 = new List<cPlataformaEstatica>();

        private static List<cPlataformaEstatica> static_listaPlataformas_2000_1000 = new List<cPlataformaEstatica>();

        private static List<cPlataformaEstatica> static_listaPlataformasTotales_500_500 = new List<cPlataformaEstatica>();

        private static List<cPortal> static_listaPortales = new List<cPortal>();

        private static List<cMuelle> static_listaMuelles = new List<cMuelle>();

        private static List<cLanzallamas> static_listaLanzallamas = new List<cLanzallamas>();

        private static List<cBolaSaltarina> static_listaBolasSaltarinas = new List<cBolaSaltarina>();

        private static List<cBombaParacaidas> static_listaBombasParacaidas = new List<cBombaParacaidas>();

        private static List<cEnemigo> static_listaEnemigos1 = new List<cEnemigo>();

        private static List<cIman> static_listaImanes = new List<cIman>();

        private static List<cEnchufe> static_listaEnchufes = new List<cEnchufe>();

        private static List<cEnchufeSobrecargador> static_listaEnchufesSobrecargadores = new List<cEnchufeSobrecargador>();

        private static List<cEnchufeEsclavizador> static_listaEnchufesEsclavizadores = new List<cEnchufeEsclavizador>();

        private static List<cCanon> static_listaCanones = new List<cCanon>();

        private static List<cBarreraHorizontal> static_listaBarrerasHorizontales = new List<cBarreraHorizontal>();

        private static List<cBarreraVertical> static_listaBarrerasVerticales = new List<cBarreraVertical>();

        private static List<cBurbuja> static_listaBurbujas = new List<cBurbuja>();

        private static List<cBarreraRayos> static_listaBarrerasRayos = new List<cBarreraRayos>();

        private static List<cSierra> static_listaSierras = new List<cSierra>();

        private static List<cPincho> static_listaPinchos = new List<cPincho>();

        private static List<cAgua> static_listaAguasPorDetras = new List<cAgua>();

        private static List<cFondoScrollVertical> static_listaScrolls = new List<cFondoScrollVertical>();

        private static List<cVegetacion> static_listaDecos = new List<cVegetacion>();

        private static List<cAntorcha> static_listaAntorchas = new List<cAntorcha>();

        private static List<cPlano3D> static_listaOscurecedores = new List<cPlano3D>();

        private static List<cPlano3D> static_listaIluminadores = new List<cPlano3D>();

        private static List<cItemParaRecoger> static_listaItemsParaRecoger = new List<cItemParaRecoger>();

        private static List<cCajaAyuda> static_listaCajasAyuda = new List<cCajaAyuda>();

        private static List<cPersonajeFant> static_listaPersonajesFant = new List<cPersonajeFant>();

        private static List<cCheckpoint> static_listaCheckpoints = new List<cCheckpoint>();

        private static List<cFondoScrollVertical> static_listaScrollsEnPrimerPlano = new List<cFondoScrollVertical>();

        private static List<cPlataformaMovil> static_listaPlataformasMoviles = new List<cPlataformaMovil>();

        private static List<cBloqueMovilCuadrado> static_listaBloquesMovilesCuadrados = new List<cBloqueMovilCuadrado>();

        private static List<cYunque> static_listaYunques = new List<cYunque>();

        private static List<cGodRay> static_listaGodRays = new List<cGodRay>();

        /// <summary>
        /// Each enum member has an explicit integer, so casting a stored int back to the enum keeps
        /// the same member even if members are reordered.
        /// </summary>
        public enum cTipoDecoracion
        {
            detras = 0,
            delante = 1,
            muyDelante = 2
        }

        public enum cTipoEstado
        {
            bloqueado = 0,
            terminado = 1,
            porTerminar = 2
        }

        public enum cTipoMaterialPlataforma
        {
            normal = 0,
            hielo = 1,
            tierra = 2
        }
    }

    public class cNivel_4_9 : cNivelPlugemonGenerico
    {
        public cNivel_4_9(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cNivel_6_9 : cNivelPlugemonGenerico
    {
        public cNivel_6_9(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cNivel_5_9 : cNivelPlugemonGenerico
    {
        public cNivel_5_9(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cLogro19 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro19(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            // Only English and Spanish set Descripcion. For any other language the default branch
            // returns and this constructor leaves Descripcion unchanged.
            switch(cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Complete 6 levels from world 2 with min movements";
                    return;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Completa 6 fases del mundo 2 en min movimientos";
                    return;
                default:
                    return;
            }
        }

        protected override void TestComprobacion()
        {
        }

        public override void DrawObtencionExtended()
        {
        }

        public override void DrawDescripcionExtended()
        {
        }
    }

    public class cNivel_4_8 : cNivelPlugemonGenerico
    {
        public cNivel_4_8(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cNivel_3_9 : cNivelPlugemonGenerico
    {
        public cNivel_3_9(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cNivel_3_10 : cNivelPlugemonGenerico
    {
        public cNivel_3_10(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cNivel_2_9 : cNivelPlugemonGenerico
    {
        public cNivel_2_9(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cNivel_1_9 : cNivelPlugemonGenerico
    {
        public cNivel_1_9(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        protected override void LoadContents()
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cRayosPortal2D : cParticleSystemFake3D
    {
        public cRayosPortal2D(cBase dBase, List<ParticleSystem3D> listaParticulas, int indRayo)
            : base(dBase)
        {
        }

        protected override void InitializeConstants()
        {
            // The texture path is built from the base's GamePrefix, so the same relative path
            // resolves under whichever prefix dBase carries.
            base.textureFilename = base.dBase.GamePrefix + "Texturas/Particulas/rayos1";
            // Initial speed, acceleration and rotation speed all have equal zero bounds, so they
            // add no randomness. The lifetime is a fixed 0.2, and only the scale varies, between
            // 0.028 and 0.056.
            base.minInitialSpeed = 0f;
            base.maxInitialSpeed = 0f;
            base.minAcceleration = 0f;
            base.maxAcceleration = 0f;
            base.minLifetime = 0.2f;
            base.maxLifetime = 0.2f;
            base.minScale = 0.028f;
            base.maxScale = 0.056f;
            base.minNumParticles = 0;
            base.maxNumParticles = 0;
            base.minRotationSpeed = 0f;
            base.maxRotationSpeed = 0f;
            base.blendState = BlendState.AlphaBlend;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Vector2 v)
        {
            base.InitializeParticle(p, where, v);
            // Each particle gets an extra push of 10 to 50 on X on top of the base value.
            p.Acceleration.X += cFunctions.RandomBetween(base.dBase, 10f, 50f);
        }
    }

    public class cAreaTextoAyuda : cFondo
    {
        private cBaseExtendida dBaseExtendida;

        private cSpline splineCrecimiento;

        public cAreaTextoAyuda(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida, "areaTextoAyuda_1", new Vector2(512f, -384f), new Vector2(512f, 256f), cPrefijo.cTipoPrefijo.SinPrefijos)
        {
            this.dBaseExtendida = dBaseExtendida;
            splineCrecimiento = new cSpline(base.dBase);
            // The growth curve runs from almost nothing (0.01), overshoots to 1.3 times the final
            // size (665.6 x 332.8), then settles at 512 x 256, so the panel pops slightly past its
            // size before easing back.
            splineCrecimiento.AddPoint2D(new Vector2(0.01f, 0.01f), false);
            splineCrecimiento.AddPoint2D(1.3f * new Vector2(512f, 256f), false);
            splineCrecimiento.AddPoint2D(new Vector2(512f, 256f), true);
            // Called at the end of the constructor so a new panel starts invisible and at the
            // spline's first point.
            Reset();
        }

        public void Reset()
        {
            Fading = 0f;
            splineCrecimiento.Restart();
            // The scale is taken from the spline right after Restart, so the panel is at its
            // smallest size even before the first Update.
            Scale2D = splineCrecimiento.GetActualPoint2D();
        }

        public void Update()
        {
            if (dBaseExtendida.AlgunaAyudaActivada)
            {
                // The texture follows the most recently activated help index. For example, index 3
                // selects "areaTextoAyuda_3", so switching help changes the picture without
                // rebuilding the object.
                base.TextureName = "areaTextoAyuda_" + dBaseExtendida.UltimoIndiceAyudaActivada.ToString();
                // Growth advances at rate 6 but stops at the last point, and fading in at rate 12
                // runs at the same time, so the panel grows and appears together.
                splineCrecimiento.UpdateUntilEnd(6f);
                IncrementarFading(12f);
            }
            else
            {
                // Fades out at rate 4, a third of the fade-in rate, so hiding takes longer than
                // showing.
                DecrementarFading(4f);
                // The spline is restarted only once fully faded. If help comes back during the
                // fade-out, the panel keeps its size instead of growing again from a dot.
                if (Fading <= 0f)
                {
                    splineCrecimiento.Restart();
                }
            }
            // Runs in both branches, so the scale always mirrors the spline: growing, held at full
            // size, or back at the start point after a restart.
            Scale2D = splineCrecimiento.GetActualPoint2D();
        }

        public override void Draw()
        {
            base.Draw();
        }
    }

    public class cNivel_6_8 : cNivelPlugemonGenerico
    {
        public cNivel_6_8(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cNivel_5_8 : cNivelPlugemonGenerico
    {
        public cNivel_5_8(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
        }

        public override void UpdateExtended()
        {
        }

        public override void DrawExtended()
        {
        }
    }

    public class cLogro29 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro29(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            oculto = true;
            switch(cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Placeholder";
                    return;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Placeholder";
                    return;
                default:
                    return;
            }
        }

        protected override void TestComprobacion()
        {
        }

        public override void DrawObtencionExtended()
        {
        }

        public override void DrawDescripcionExtended()
        {
        }
    }

    public class cLogro18 : cLogroGenerico
    {
        private cBaseExtendida dBaseExtendida;

        public cLogro18(cBaseExtendida dBaseExtendida)
            : base(dBaseExtendida)
        {
            this.dBaseExtendida = dBaseExtendida;
            switch(cPrefijo.GetTipoIdioma())
            {
                case cPrefijo.cTipoIdioma.ingles:
                    Descripcion = "Complete 9 levels from world 1 with min movements";
                    return;
                case cPrefijo.cTipoIdioma.espanol:
                    Descripcion = "Completa 9 fases del mundo 1 en min movimientos";
                    return;
                default:
                    return;
            }
        }

        protected override void TestComprobacion()
        {
        }

        public override void DrawObtencionExtended()
        {
        }

        public override void DrawDescripcionExtended()
        {
        }
    }

    public class cBurbuja : cPlano3D
    {
        /// <summary>
        /// vacio: waiting, growing and able to capture. personajeEnganchado: a character rides the
        /// bubble. explotar: popped, waiting on the restore timer before returning to vacio.
        /// </summary>
        private enum cEstado
        {
            vacio = 0,
            personajeEnganchado = 1,
            explotar = 2
        }

        private cBaseExtendida dBaseExtendida;

        private cBurbuja.cEstado estado;

        /// <summary>
        /// The character currently held. It is non-null only between a capture in UpdateElemento
        /// and the next Explotar or ResetElemento.
        /// </summary>
        private cPersonajeConCola personaje;

        public Vector2 basePosition = Vector2.Zero;

        /// <summary>
        /// Launch direction, filled from the left thumbstick just before Explotar(true) uses it.
        /// </summary>
        private Vector2 tDir = Vector2.Zero;

        /// <summary>
        /// The working scale. Only X is grown, and Y is copied from X each frame so the bubble
        /// stays round.
        /// </summary>
        private Vector2 actualScale = Vector2.One;

        private cTimer temporizadorAntesDeVolverACapturar;

        private cSpline splineBalanceo;

        /// <summary>
        /// Time loaded into temporizadorAntesDeRestaurar when the bubble pops. The explotar state
        /// waits until that timer reports zero, so the large default keeps a popped bubble gone for
        /// a long time unless a level sets TiempoAntesDeRestaurar.
        /// </summary>
        private float tiempoAntesDeRestaurar = 999999f;

        private cTimer temporizadorAntesDeRestaurar;

        /// <summary>
        /// Horizontal drift built up from wind while a character is held. It is cleared on capture
        /// and in ResetElemento.
        /// </summary>
        private float offsetPorViento;

        public float TiempoAntesDeRestaurar
        {
            // Setting the time also loads the timer right away, so the new value takes effect even
            // on a bubble that is already waiting to restore.
            set
            {
                tiempoAntesDeRestaurar = value;
                temporizadorAntesDeRestaurar.ActualTimeSinProteccion = tiempoAntesDeRestaurar;
            }
        }

        public cBurbuja(cBaseExtendida dBaseExtendida, Vector2 pos)
            : base(dBaseExtendida, "burbuja", pos, 150f * Vector2.One)
        {
            base.NombreEspecial = "Burbuja";
            basePosition = pos;
            this.dBaseExtendida = dBaseExtendida;
            splineBalanceo = new cSpline(base.dBase);
            // The sway path moves X from 0 to -20 to +20 and back to 0. It is added to
            // basePosition.X every frame, so the bubble rocks about 20 units each side.
            splineBalanceo.AddPoint2D(new Vector2(0f, 0f), false);
            splineBalanceo.AddPoint2D(new Vector2(-20f, 0f), false);
            splineBalanceo.AddPoint2D(new Vector2(20f, 0f), false);
            splineBalanceo.AddPoint2D(new Vector2(0f, 0f), true);
            temporizadorAntesDeVolverACapturar = new cTimer(base.dBase);
            temporizadorAntesDeRestaurar = new cTimer(base.dBase);
            // Timers and spline are created before this call because ResetElemento uses both.
            ResetElemento();
        }

        public void ResetElemento()
        {
            estado = cBurbuja.cEstado.vacio;
            Position2D = basePosition;
            actualScale = Vector2.One;
            Scale2D = actualScale;
            personaje = null;
            offsetPorViento = 0f;
            tiempoAntesDeRestaurar = 999999f;
            // The restore timer is reloaded together with the field so a reset bubble does not
            // keep a shorter time set earlier.
            temporizadorAntesDeRestaurar.ActualTimeSinProteccion = tiempoAntesDeRestaurar;
            splineBalanceo.SetAleatLength();
        }

        /// <summary>
        /// Requires an attached character: the first line dereferences personaje, so calling this
        /// in the vacio or explotar state throws.
        /// </summary>
        public void Explotar(bool lanzar)
        {
            personaje.ResetearContadorSaltos();
            personaje.Desenganchar();
            if (lanzar)
            {
                // Launch strength is 400 along tDir, using the bubble-specific horizontal air
                // value from cPersonajeConCola.
                personaje.Lanzar(tDir, 400f, true, cPersonajeConCola.VALOR_MOVIMIENTO_HORIZONTAL_AEREO_BURBUJA, Vector2.Zero);
            }
            // The link is cleared on both sides so neither object points at the other after the
            // pop.
            personaje.BurbujaAsociada = null;
            personaje = null;
            Position2D = basePosition;
            actualScale = Vector2.One;
            Scale2D = actualScale;
            // Fading 0 together with scale 1 makes the bubble vanish at once. After the restore
            // wait, the vacio state fades it back in and regrows it.
            Fading = 0f;
            temporizadorAntesDeRestaurar.ActualTimeSinProteccion = tiempoAntesDeRestaurar;
            // Input is reset so the same OK press that popped the bubble does not also reach the
            // freed character.
            dBase.Input.Reset(0.25f, 0.5f);
            estado = cBurbuja.cEstado.explotar;
        }

        public override void UpdateElemento()
        {
            switch (estado)
            {
                case cBurbuja.cEstado.vacio:
                    IncrementarFading(2f);
                    if (actualScale.X < 150f)
                    {
                        // Growth depends on frame time: 0.18 per millisecond, so a 16 ms frame
                        // adds 2.88, and going from 1 to 150 takes about 830 ms.
                        actualScale.X += 0.18f * dBase.GameTime.ElapsedGameTime.Milliseconds;
                    }
                    // A clamp, because the last step can overshoot (for example, 148 + 2.88 =
                    // 150.88 becomes 150).
                    if (actualScale.X >= 150f)
                    {
                        actualScale.X = 150f;
                    }
                    actualScale.Y = actualScale.X;
                    Scale2D = actualScale;
                    // Capture needs all four: full size, the recapture timer at zero, the selected
                    // character Enganchable, and that character closer than half the bubble's
                    // width (75 units at scale 150).
                    if (actualScale.X >= 150f && temporizadorAntesDeVolverACapturar.GetZero() && dBaseExtendida.PersonajeSeleccionadoActualmente.Enganchable && Vector2.Distance(Position2D, dBaseExtendida.PersonajeSeleccionadoActualmente.Position2D) < 0.5f * Scale2D.X)
                    {
                        // A one-unit wait so a character just released does not get caught again
                        // at once. The timer only counts down in the vacio state, because Update
                        // is called only there.
                        temporizadorAntesDeVolverACapturar.ActualTime = 1f;
                        offsetPorViento = 0f;
                        personaje = dBaseExtendida.PersonajeSeleccionadoActualmente;
                        personaje.Enganchar(true, "burbuja");
                        personaje.BurbujaAsociada = this;
                        // Velocity is zeroed so the character does not keep falling or moving once
                        // held. From here on its position is copied from the bubble each frame.
                        personaje.Velocity = Vector2.Zero;
                        splineBalanceo.Restart();
                        dBase.Input.Reset(0.25f, 0.5f);
                        // Forced to full opacity, since the capture can happen before the fade-in
                        // has finished.
                        Fading = 1f;
                        estado = cBurbuja.cEstado.personajeEnganchado;
                    }
                    temporizadorAntesDeVolverACapturar.Update();
                    break;
                case cBurbuja.cEstado.personajeEnganchado:
                    // Fires only when GetButtonPressedAS is true and GetButtonPressedLS is false
                    // for the OK button, so a held button does not pop the bubble on every frame.
                    if (dBase.Input.GetButtonPressedAS(cPad.botonEstandarOK) && !dBase.Input.GetButtonPressedLS(cPad.botonEstandarOK))
                    {
                        // Only X is negated. For example, a stick at (0.5, 0.8) gives tDir (-0.5,
                        // 0.8).
                        tDir.X = -dBase.Input.GetLeftThumb().X;
                        tDir.Y = dBase.Input.GetLeftThumb().Y;
                        Explotar(true);
                    }
                    break;
                case cBurbuja.cEstado.explotar:
                    if (temporizadorAntesDeRestaurar.GetZero())
                    {
                        estado = cBurbuja.cEstado.vacio;
                    }
                    temporizadorAntesDeRestaurar.Update();
                    break;
            }
            // Sway advances in every state, so a resting or popped bubble also rocks.
            splineBalanceo.Update(1f);
            // X is rebuilt from basePosition each frame rather than accumulated, so sway and wind
            // drift never add up beyond their own values.
            Position2DX = basePosition.X + splineBalanceo.GetActualPoint2D().X + offsetPorViento;
            if (personaje != null)
            {
                // Wind drift grows with elapsed time. With FuerzaViento 10 and a 16 ms frame, that
                // is 0.004 * 10 * 16 = 0.64 units per frame.
                offsetPorViento += 0.004f * dBaseExtendida.FuerzaViento * dBase.LastMilliseconds;
                // A held bubble sinks at 100 units per second, e.g. 1.6 units in a 16 ms frame.
                // Unlike X, Y accumulates, and only Explotar or ResetElemento returns it to
                // basePosition.
                Position2DY = Position2D.Y + 100 * dBase.GameTime.ElapsedGameTime.Milliseconds / 1000f;
                // Copying the position after both axes are updated keeps the character exactly at
                // the bubble's centre.
                personaje.Position2D = Position2D;
            }
        }
    }

    public class cPlataformaMovil : cPlano3DPhy
    {
        public enum cTipo
        {
            vertical,
            horizontal,
            diagonalNormal,
            diagonalInvertida,
            giratoria
        }

        public enum cTipoPrefija
        {
            p100,
            p200,
            p300,
            p400
        }

        /// <summary>
        /// A static counter incremented by each constructor, so instances get 1, 2, 3 … in creation
        /// order. Plano3DPhyIndex keeps each instance's own number.
        /// </summary>
        private static int PLANO3DPHY_INDEX;

        public int Plano3DPhyIndex;

        private Vector2 basePosition;

        private cSpline spline;

        private bool flotante;

        private float velocidad = 1f;

        /// <summary>
        /// Fixed X used while floating. It starts at cFondo.POSICIONATOMARPORCULO2D.X until
        /// SetFlotante gives a position.
        /// </summary>
        private float limiteHorizontalFlotacion = cFondo.POSICIONATOMARPORCULO2D.X;

        public cPlataformaMovil(cBase dBase, string textureName, Vector2 pos)
            : base(dBase, textureName, pos, new Vector2(125f, 63f), cPhyBodyType.Static, cShapeType.Polygon)
        {
            base.NombreEspecial = "PlataformaMovil";
            PLANO3DPHY_INDEX++;
            Plano3DPhyIndex = PLANO3DPHY_INDEX;
            basePosition = pos;
            this.Scale2D = new Vector2(125f, 63f);
            spline = new cSpline(dBase);
            // Two identical points give a path of zero length, so the platform stays put until
            // SetTipoPrefija or SetParameters builds a real route.
            spline.AddPoint2D(basePosition, false);
            spline.AddPoint2D(basePosition, true);
            ResetElemento();
        }

        public void SetFlotante(bool flot, Vector2 pos)
        {
            // Turning floating off keeps the last limiteHorizontalFlotacion, since the limit is
            // only written when flot is true.
            flotante = flot;
            if (flotante)
            {
                limiteHorizontalFlotacion = pos.X;
            }
        }

        private float GetValorPrefija(cPlataformaMovil.cTipoPrefija tipoPrefija)
        {
            // Travel distance grows from 100 to 400 across the four presets. Any other value
            // returns 0, which makes every path point equal pos.
            switch (tipoPrefija)
            {
                case cPlataformaMovil.cTipoPrefija.p100:
                    return 100f;
                case cPlataformaMovil.cTipoPrefija.p200:
                    return 200f;
                case cPlataformaMovil.cTipoPrefija.p300:
                    return 300f;
                case cPlataformaMovil.cTipoPrefija.p400:
                    return 400f;
                default:
                    return 0f;
            }
        }

        private float GetVelocidadPrefija(cPlataformaMovil.cTipoPrefija tipoPrefija)
        {
            // Speed falls as distance grows (40, 30, 20, 10). This pairs with GetValorPrefija so
            // the longer presets get smaller speed values.
            switch (tipoPrefija)
            {
                case cPlataformaMovil.cTipoPrefija.p100:
                    return 40f;
                case cPlataformaMovil.cTipoPrefija.p200:
                    return 30f;
                case cPlataformaMovil.cTipoPrefija.p300:
                    return 20f;
                case cPlataformaMovil.cTipoPrefija.p400:
                    return 10f;
                default:
                    return 0f;
            }
        }

        /// <summary>
        /// Builds a closed route relative to pos. For example, horizontal p200 at (0,0) gives
        /// points (0,0), (0,0), (200,0), (0,0) with speed 30.
        /// </summary>
        public void SetTipoPrefija(cPlataformaMovil.cTipo tipo, Vector2 pos, cPlataformaMovil.cTipoPrefija tipoPrefija)
        {
            velocidad = GetVelocidadPrefija(tipoPrefija);
            spline.Clear();
            spline.AddPoint2D(pos, false);
            spline.AddPoint2D(pos, false);
            switch (tipo)
            {
                case cPlataformaMovil.cTipo.vertical:
                    spline.AddPoint2D(pos + GetValorPrefija(tipoPrefija) * Vector2.UnitY, false);
                    break;
                case cPlataformaMovil.cTipo.horizontal:
                    spline.AddPoint2D(pos + GetValorPrefija(tipoPrefija) * Vector2.UnitX, false);
                    break;
                case cPlataformaMovil.cTipo.diagonalNormal:
                    spline.AddPoint2D(pos + new Vector2(GetValorPrefija(tipoPrefija), GetValorPrefija(tipoPrefija)), false);
                    break;
                case cPlataformaMovil.cTipo.diagonalInvertida:
                    spline.AddPoint2D(pos + new Vector2(-GetValorPrefija(tipoPrefija), GetValorPrefija(tipoPrefija)), false);
                    break;
                case cPlataformaMovil.cTipo.giratoria:
                    // giratoria traces a square. With p100 at (0,0) the route is (0,0), (100,0),
                    // (100,100), (0,100), then back to (0,0).
                    spline.AddPoint2D(pos + GetValorPrefija(tipoPrefija) * Vector2.UnitX, false);
                    spline.AddPoint2D(pos + GetValorPrefija(tipoPrefija) * Vector2.UnitX + GetValorPrefija(tipoPrefija) * Vector2.UnitY, false);
                    spline.AddPoint2D(pos + GetValorPrefija(tipoPrefija) * Vector2.UnitY, false);
                    break;
            }
            spline.AddPoint2D(pos, true);
            // Restart begins the new route from its first point instead of the old route's
            // progress.
            spline.Restart();
        }

        /// <summary>
        /// parameters is read as fixed-width 4-character numbers starting at offsets 0, 5 and 10.
        /// The characters at 4 and 9 are skipped, so "0300 0040" gives 300 and 40.
        /// </summary>
        public void SetParameters(cPlataformaMovil.cTipo tipo, Vector2 pos, string parameters)
        {
            try
            {
                spline.Clear();
                spline.AddPoint2D(pos, false);
                switch (tipo)
                {
                    case cPlataformaMovil.cTipo.vertical:
                        // The value sets an absolute Y while keeping pos.X: at pos (50, 80) with
                        // "0300 0040" the target is (50, 300), at speed 40.
                        spline.AddPoint2D(pos * Vector2.UnitX + float.Parse(parameters.Substring(0, 4)) * Vector2.UnitY, false);
                        velocidad = float.Parse(parameters.Substring(5, 4));
                        break;
                    case cPlataformaMovil.cTipo.horizontal:
                        // Mirror of the vertical case: the value is an absolute X while keeping
                        // pos.Y.
                        spline.AddPoint2D(pos.Y * Vector2.UnitY + float.Parse(parameters.Substring(0, 4)) * Vector2.UnitX, false);
                        velocidad = float.Parse(parameters.Substring(5, 4));
                        break;
                    case cPlataformaMovil.cTipo.diagonalNormal:
                        // Both diagonal types read an absolute end point (first two fields) and
                        // the speed from the third field, so they build the same route.
                        spline.AddPoint2D(new Vector2(float.Parse(parameters.Substring(0, 4)), float.Parse(parameters.Substring(5, 4))), false);
                        velocidad = float.Parse(parameters.Substring(10, 4));
                        break;
                    case cPlataformaMovil.cTipo.diagonalInvertida:
                        spline.AddPoint2D(new Vector2(float.Parse(parameters.Substring(0, 4)), float.Parse(parameters.Substring(5, 4))), false);
                        velocidad = float.Parse(parameters.Substring(10, 4));
                        break;
                    case cPlataformaMovil.cTipo.giratoria:
                        // Only here is the value a relative side length: the same number is used
                        // for both sides of the square added to pos.
                        spline.AddPoint2D(pos + float.Parse(parameters.Substring(0, 4)) * Vector2.UnitX, false);
                        spline.AddPoint2D(pos + float.Parse(parameters.Substring(0, 4)) * Vector2.UnitX + float.Parse(parameters.Substring(0, 4)) * Vector2.UnitY, false);
                        spline.AddPoint2D(pos + float.Parse(parameters.Substring(0, 4)) * Vector2.UnitY, false);
                        velocidad = float.Parse(parameters.Substring(5, 4));
                        break;
                }
                spline.AddPoint2D(pos, true);
                spline.Restart();
            }
            catch
            {
                // Reports the failure through cFunctions.LanzarExcepcion with the offending
                // parameter string appended.
                cFunctions.LanzarExcepcion("PETA AL CREAR UNA PLATAFORMA MOVIL -> " + parameters);
            }
        }

        /// <summary>
        /// areaAccion packs its bounds as X = min X, Y = max X, Z = min Y and W = max Y. The tests
        /// are inclusive, so a point on an edge counts as inside.
        /// </summary>
        public override void ComprobarFlotacion(Vector4 areaAccion)
        {
            bool dentroDelArea = true;
            if (base.WorldPosition2D.X < areaAccion.X)
            {
                dentroDelArea = false;
            }
            if (base.WorldPosition2D.X > areaAccion.Y)
            {
                dentroDelArea = false;
            }
            if (base.WorldPosition2D.Y < areaAccion.Z)
            {
                dentroDelArea = false;
            }
            if (base.WorldPosition2D.Y > areaAccion.W)
            {
                dentroDelArea = false;
            }
            // For example, area (0, 500, 100, 400) and world position (250, 200) is inside, so the
            // platform moves to (limiteHorizontalFlotacion, 400). The test uses WorldPosition2D,
            // but the move sets Position2D.
            if (dentroDelArea)
            {
                Position2D = new Vector2(limiteHorizontalFlotacion, areaAccion.W);
            }
        }

        public override void UpdateElemento()
        {
            if (!flotante)
            {
                // The route advances by 0.01 times velocidad per update. With speed 40 that is 0.4
                // per update, so a higher speed value means faster travel.
                spline.Update(0.01f * velocidad);
                Position2D = spline.GetActualPoint2D();
                return;
            }
            // While floating, the spline is ignored. X is pinned to the limit and Y is kept as it
            // is.
            Position2D = new Vector2(limiteHorizontalFlotacion, Position2D.Y);
        }

        public override void UpdatePositionExtended()
        {
            if (!flotante)
            {
                // The body type follows the floating flag each update: Static while it follows its
                // route, Dynamic while floating.
                fix.Body.BodyType = FarseerPhysics.Dynamics.BodyType.Static;
            }
            else
            {
                fix.Body.BodyType = FarseerPhysics.Dynamics.BodyType.Dynamic;
            }
            // Spin is cleared on every update so the body never turns, even when Dynamic.
            fix.Body.AngularVelocity = 0f;
            fix.Body.AngularDamping = 0f;
            fix.Body.Rotation = 0f;
            if (autoRot)
            {
                // Because Rotation was just set to 0, PlaneRotation also becomes 0 whenever
                // autoRot is set.
                PlaneRotation = fix.Body.Rotation;
            }
        }

        public void ResetElemento()
        {
            // Restores the stationary two-point route at basePosition and the default floating X,
            // undoing any SetTipoPrefija, SetParameters or SetFlotante call.
            flotante = false;
            spline.Clear();
            spline.AddPoint2D(basePosition, false);
            spline.AddPoint2D(basePosition, true);
            spline.Restart();
            Position2D = basePosition;
            limiteHorizontalFlotacion = cFondo.POSICIONATOMARPORCULO2D.X;
            // Physics is disabled as the last step, after the position has been put back.
            DisableAndDesactivateFisica2D();
        }

        public override void CalculateLocalWorldExtendedBefore()
        {
            if (base.AutoLocalWorldExtended)
            {
                // With XNA's row-vector matrices the product applies scale first, then rotation
                // about Z, then translation, so the plane is sized and turned around its own
                // origin before being placed.
                localWorld = Matrix.CreateScale(scale) * Matrix.CreateRotationZ(base.PlaneRotation) * Matrix.CreateTranslation(position);
            }
        }
    }
}
