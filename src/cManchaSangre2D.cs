/*
 * Configures a 2D blood-splat burst: a fixed texture, no speed, acceleration or rotation, a 0.5 s
 * lifetime, 4 to 6 particles, and alpha blending. Each particle also gets a random 10 to 50
 * sideways acceleration. Back-light colouring is turned off.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cManchaSangre2D : cParticleSystemFake3D
    {
        public cManchaSangre2D(cBase dBase, List<ParticleSystem3D> listaParticulas)
            : base(dBase)
        {
            this.UseBackLightColor = false;
        }

        protected override void InitializeConstants()
        {
            textureFilename = dBase.GamePrefix + @"Texturas/Particulas/manchaSangre";

            minInitialSpeed = 0;
            maxInitialSpeed = 0;

            minAcceleration = 0;
            maxAcceleration = 0;

            minLifetime = 0.5f;
            maxLifetime = 0.5f;

            minScale = 0.1f * 1.4f;
            // Scales span 0.1 × 1.4 = 0.14 up to 0.5 × 1.4 × 1.6 = 1.12.
            maxScale = 0.5f * 1.4f * 1.6f;

            minNumParticles = 4;
            maxNumParticles = 6;

            minRotationSpeed = 0;
            maxRotationSpeed = 0;

            blendState = BlendState.AlphaBlend;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Vector2 v)
        {
            base.InitializeParticle(p, where, v);

            // The base range is zero, so this is the whole horizontal acceleration, on top of the
            // base setup.
            p.Acceleration.X += cFunctions.RandomBetween(dBase, 10.0f, 50.0f);
        }
    }
}
