/*
 * Configures a short 2D fire-bomb burst for the fake-3D particle system. InitializeConstants fixes
 * the texture, zero speed, acceleration and rotation, a 0.5 s lifetime, 4 to 6 particles, and
 * alpha blending. InitializeParticle then adds a random sideways push to each particle after the
 * base setup.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cExplosionBombaFuego2D : cParticleSystemFake3D
    {
        public cExplosionBombaFuego2D(cBase dBase, List<ParticleSystem3D> listaParticulas)
            : base(dBase)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = dBase.GamePrefix + @"Texturas/Particulas/explosionFuego";

            minInitialSpeed = 0;
            maxInitialSpeed = 0;

            minAcceleration = 0;
            maxAcceleration = 0;

            minLifetime = 0.5f;
            maxLifetime = 0.5f;

            // Scales span 0.2 × 1.4 = 0.28 up to 1.6 × 1.4 = 2.24.
            minScale = 0.2f * 1.4f;
            maxScale = 1.6f * 1.4f;

            minNumParticles = 4;
            maxNumParticles = 6;

            minRotationSpeed = 0;
            maxRotationSpeed = 0;

            blendState = BlendState.AlphaBlend;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Vector2 v)
        {
            base.InitializeParticle(p, where, v);

            // Because the base acceleration range is zero, this 10 to 50 is the whole horizontal
            // acceleration, on top of whatever the base initializer set.
            p.Acceleration.X += cFunctions.RandomBetween(dBase, 10.0f, 50.0f);
        }
    }
}
