/*
 * Simulates a movable 128×128 box as a dynamic physics body. Farseer calls two handlers on this
 * fixture. The collision handler bounces and damps the velocity, records the friction of a body
 * the block sits on, may kill a character under it, and marks the block as grounded. The
 * separation handler clears that mark and nudges the velocity. Each update applies wind and
 * platform friction, choosing the ground or air rate by `enSuelo`, then clamps horizontal speed.
 * The handlers and `GestionarFricciones` share `enSuelo` and `friccionUltimaPlataforma`.
 */
using FarseerPhysics.Dynamics;
using FarseerPhysics.Dynamics.Contacts;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Parámetros que vienen por xml:
    /// - ninguno
    /// </summary>
    public class cBloqueMovilCuadrado : cPlano3DPhy
    {
        /// <summary>
        /// Limit on |Velocity.X|, used to clamp horizontal speed every update, both on the ground
        /// and in the air.
        /// </summary>
        private const float VELOCIDAD_MAXIMA_OBJETO_EN_SUELO = 540;
        /// <summary>
        /// Counter shared by all instances. Each constructor copies it into `index` before
        /// incrementing it, so the first block gets 0. No shown code resets it.
        /// </summary>
        private static int INDICE_CLASE = 0;
        public int index;

        private cBaseExtendida dBaseExtendida;

        public Vector2 basePosition = Vector2.Zero;

        private float friccionUltimaPlataforma = 0;
                
        /// <summary>
        /// Used by the collision handler as velocity = -0.5 × velocity, so (100, -40) becomes (-50,
        /// 20).
        /// </summary>
        private float bouncingPercentage = 0.5f;
        /// <summary>
        /// Set true by every collision callback and false by every separation. It selects between
        /// the ground wind rate and the air wind rate.
        /// </summary>
        private bool enSuelo;
        /// <summary>
        /// When true, a character the block lands on top of is killed with the explosion death.
        /// </summary>
        private bool matarPersonajes = false;

        public cBloqueMovilCuadrado(cBaseExtendida dBaseExtendida, Vector2 pos) :
            base(dBaseExtendida, "bloqueMovilCuadrado1", pos, new Vector2(128, 128),cPhyBodyType.Dynamic, cShapeType.BoxCollider)
        {
            this.NombreEspecial = "BloqueMovilCuadrado";
            this.index = cBloqueMovilCuadrado.INDICE_CLASE;
            cBloqueMovilCuadrado.INDICE_CLASE ++;

            this.dBaseExtendida = dBaseExtendida;
            // Must be set before `ResetElemento` runs, because the reset moves the body to this
            // point.
            this.basePosition = pos;
            this.fix.Body.Mass = 100000f;
            // Farseer invokes these delegates when this fixture stops and starts touching another
            // fixture.
            fix.OnSeparation = new SeparationEventHandler(ManejadorDeEventosDeDeteccionDeSeparaciones);
            fix.OnCollision = new CollisionEventHandler(ManejadorDeEventosDeDeteccionDeColisiones);
            
            this.Body.EsBloqueMovilCuadrado = true;
            // With sleeping disabled, the body keeps being simulated even when it comes to rest.
            this.Body.SleepingAllowed = false;
            this.ResetElemento();
        }
        public void ManejadorDeEventosDeDeteccionDeSeparaciones(Fixture fixA, Fixture fixB)
        {
            this.Velocity -= 4*Vector2.UnitY;

            this.enSuelo = false;

        }
        /// <summary>
        /// Runs on every contact, not only landings: the bounce is applied first, then the block is
        /// tested for being above the other body. Returning true keeps the contact active.
        /// </summary>
        public bool ManejadorDeEventosDeDeteccionDeColisiones(Fixture fixA, Fixture fixB, Contact manifold)
        {
            this.Velocity = -this.bouncingPercentage * this.Velocity;

            Vector2 posB = fixB.Body.Position;

            // Lower edge of the block, taken 0.45 rather than 0.5 of its height below the centre.
            // Example: a block at Y=300 with scale 128 gives 242.4. Against B at Y=100 with scale
            // 128, B's top is 164, so the block counts as above.
            float maxARangeY = this.Position2D.Y - 0.45f *fixA.Body.scale.Y;
            float maxBrangeY = posB.Y + 0.5f * fixB.Body.scale.Y;

            bool estaArribaDelB = maxARangeY > maxBrangeY;

            //Si el elemento está por encima, significa que el cuadrado le está empujando
            if (estaArribaDelB)
            {
                // Stored only when the block is above the other body. The value persists until the
                // next such contact.
                friccionUltimaPlataforma = fixB.Body.Friccion;

                if (fixB.Body.EsPersonaje)
                {
                    if (this.matarPersonajes)
                    {
                        ((cPersonajeConCola)fixB.Body.data).Matar(cPersonajeConCola.cTipoMuerte.explotar, "ManejadorDeEventosDeDeteccionDeColisiones");
                    }
                }
            }
            // Set for any contact, including side hits.
            enSuelo = true;
            return true;
        }
        public void ResetElemento() 
        {
            this.fix.Body.Rotation = 0f;
            this.PlaneRotation = this.fix.Body.Rotation;
            this.Position2D = this.basePosition;
        }
        /// <summary>
        /// Aplica el viento y la fricción del suelo a la velocidad del bloque y limita su velocidad horizontal.
        /// </summary>
        private void GestionarFricciones()
        {



            if (this.enSuelo)
            {
                // The ground rate is ten times the air rate. Example: wind 1, ground friction 0.5,
                // platform friction 0.5 and 16 ms give 0.0252 × 1 × 1 × 16 ≈ 0.40 added to X.
                this.Velocity += 0.0252f * this.dBaseExtendida.FuerzaViento * (this.dBaseExtendida.FriccionActualEnSuelo + friccionUltimaPlataforma) * this.dBase.LastMilliseconds * Vector2.UnitX;
                // A platform friction of zero takes nothing here; otherwise it acts against the
                // block's horizontal motion each frame.
                this.Velocity -= 0.04f * friccionUltimaPlataforma * this.dBase.LastMilliseconds * System.Math.Sign(this.Velocity.X) * Vector2.UnitX;
            }
            else
            {
                // Same formula with coefficient 0.00252, so the airborne block takes a tenth of
                // the wind push.
                this.Velocity += 0.00252f * this.dBaseExtendida.FuerzaViento * (this.dBaseExtendida.FriccionActualEnSuelo + friccionUltimaPlataforma) * this.dBase.LastMilliseconds * Vector2.UnitX;
            }
            // The clamp works on a copy and writes it back once.
            Vector2 vel = this.Velocity;
            if (vel.X > cBloqueMovilCuadrado.VELOCIDAD_MAXIMA_OBJETO_EN_SUELO)
            {
                vel.X = cBloqueMovilCuadrado.VELOCIDAD_MAXIMA_OBJETO_EN_SUELO;
            }
            if (vel.X < -cBloqueMovilCuadrado.VELOCIDAD_MAXIMA_OBJETO_EN_SUELO)
            {
                vel.X = -cBloqueMovilCuadrado.VELOCIDAD_MAXIMA_OBJETO_EN_SUELO;
            }
            this.Velocity = vel;
        }
        /// <summary>
        /// The block's only per-frame logic is the friction and wind step.
        /// </summary>
        public override void UpdateElemento()
        {
            this.GestionarFricciones();
        }    
    }
}
