/*
 * Falling anvil: a heavy dynamic circle body that bounces on contact, kills characters near its
 * impact point and never rotates. The collision handler reverses and halves velocity and runs an
 * area kill. If the anvil lands on top of the other body, the handler also records that body's
 * friction and kills it when it is a character. The separation handler clears the grounded flag.
 * UpdatePositionExtended zeroes rotation each physics step, and UpdateElemento applies wind and
 * friction pushes while they are enabled.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Yunque Cayendo.
    /// </summary>
    public class cYunque : cPlano3DPhy
    {
        /// <summary>
        /// Shared counter that gives each anvil the next index in creation order.
        /// </summary>
        static int INDICE_CLASE;

        private const float VELOCIDAD_MAXIMA_OBJETO_EN_SUELO = 540;

        public int index;

        cBaseExtendida dBaseExtendida;

        private float friccionUltimaPlataforma;
        private bool enSuelo;

        private bool leAfectaElVientoOLaFriccion;

        public Vector2 basePosition = Vector2.Zero;

        private float bouncingPercentage = 0.5f;
   
        public cYunque(cBaseExtendida dBaseExtendida, Vector2 pos) : base(dBaseExtendida, "yunque1", pos, new Vector2(128, 54), cPhyBodyType.Dynamic, cShapeType.CircleCollider)
        {
            NombreEspecial = "Yunque";
            index = INDICE_CLASE; INDICE_CLASE++;

            this.dBaseExtendida = dBaseExtendida;
            basePosition = pos;

            Scale2D = new Vector2(128, 64);

            // A very large mass, so bodies that hit the anvil barely move it.
            fix.Body.Mass = 900000;

            fix.OnSeparation = ManejadorDeEventosDeDeteccionDeSeparaciones;
            fix.OnCollision = ManejadorDeEventosDeDeteccionDeColisiones;
            Body.EsBloqueMovilRedondo = true;

            // Sleeping is off so the body keeps reacting while at rest.
            Body.SleepingAllowed = false;

            ResetElemento();
        }

        /// <summary>
        /// Manejador de eventos de detección de separación con otro body.
        /// </summary>
        /// <param name="fixA">Fixture A</param>
        /// <param name="fixB">Fixture B</param>
        public void ManejadorDeEventosDeDeteccionDeSeparaciones(Fixture fixA, Fixture fixB)
        {
            // Leaving a contact adds a small push of 4 along +Y and marks the anvil as airborne.
            Velocity = Velocity + 4 * Vector2.UnitY;
            enSuelo = false;
        }

        /// <summary>
        /// Manejador de eventos de detección de colisión con otro body.
        /// </summary>
        /// <param name="fixA">Fixture A</param>
        /// <param name="fixB">Fixture B</param>
        public bool ManejadorDeEventosDeDeteccionDeColisiones(Fixture fixA, Fixture fixB, Contact manifold)
        {
            // Bounce: velocity is reversed and halved.
            Velocity = -bouncingPercentage * Velocity;
            Vector2 pos2 = fixB.Body.Position;
            float dist1 = this.Position2D.Y - 0.45f * fixA.Body.scale.Y;
            float dist2 = pos2.Y + 0.5f * fixB.Body.scale.Y;
            // Example: own Y 100 with scale.Y 64 gives 71.2; other Y 0 with scale.Y 50 gives 25;
            // 71.2 > 25, so onTop.
            bool onTop = dist1 > dist2;

            // The area kill runs on every contact, on top or not, at a point 70 along -Y with
            // radius 90.
            dBaseExtendida.ComprobarSiHayQueMatarPersonajeEnPosicionYRadio(Position2D - 70 * Vector2.UnitY, 90, cPersonajeConCola.cTipoMuerte.explotar);

            if (onTop)
            {
                friccionUltimaPlataforma = fixB.Body.Friccion;

                if (fixB.Body.EsPersonaje)
                {
                    ((cPersonajeConCola)fixB.Body.data).Matar(cPersonajeConCola.cTipoMuerte.explotar, "ManejadorDeEventosDeDeteccionDeColisiones");
                }

            }
            enSuelo = true;
            // Returning true keeps the contact, so Farseer still resolves the collision.
            return true;
        }

        /// <summary>
        /// Reset del bloque, para la rotación y lleva el yunque a su posición inicial
        /// </summary>
        public void ResetElemento()
        {
            fix.Body.Rotation = 0;
            PlaneRotation = fix.Body.Rotation;
            Position2D = basePosition;
        }

        private void GestionarFricciones()
        {
            if (leAfectaElVientoOLaFriccion)
            {
                Vector2 tmp;
                if (enSuelo)
                {
                    // On the ground, both the wind push, scaled by ground plus platform friction,
                    // and a platform-friction push are multiplied by the last frame's
                    // milliseconds. In the air the wind push is ten times weaker. X is then
                    // clamped to ±540.
                    Velocity += 0.0252f * dBaseExtendida.FuerzaViento * (dBaseExtendida.FriccionActualEnSuelo + friccionUltimaPlataforma) * dBase.LastMilliseconds * Vector2.UnitX;
                    Velocity += 0.04f * friccionUltimaPlataforma * dBase.LastMilliseconds * Vector2.UnitX;
                }
                else
                {
                    Velocity += 0.00252f * dBaseExtendida.FuerzaViento * (dBaseExtendida.FriccionActualEnSuelo + friccionUltimaPlataforma) * dBase.LastMilliseconds * Vector2.UnitX;
                }
                tmp = Velocity;
                if (tmp.X > VELOCIDAD_MAXIMA_OBJETO_EN_SUELO)
                {
                    tmp.X = VELOCIDAD_MAXIMA_OBJETO_EN_SUELO;
                }
                if (tmp.X < -VELOCIDAD_MAXIMA_OBJETO_EN_SUELO)
                {
                    tmp.X = -VELOCIDAD_MAXIMA_OBJETO_EN_SUELO;
                }
                Velocity = tmp;
            }
        }

        public override void UpdatePositionExtended()
        {
            // Spin is cancelled on every physics step, so the anvil always stays level.
            fix.Body.AngularVelocity = 0;
            fix.Body.Rotation = 0;
            PlaneRotation = fix.Body.Rotation;
        }

        /// <summary>
        /// Lógica del Update
        /// </summary>
        public override void UpdateElemento()
        {
            GestionarFricciones();
        }
    }
}
