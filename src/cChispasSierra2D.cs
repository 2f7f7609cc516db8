/*
 * Spark particle system that sets fixed emission constants and then gives each new particle an
 * extra random push along X.
 */
namespace SistemaFenlerexNamespace
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;
    using System.Collections.Generic;

    public class cChispasSierra2D : cParticleSystemFake3D
    {
        public cChispasSierra2D(cBase dBase, List<ParticleSystem3D> listaParticulas) : base(dBase)
        {
        }

        /// <summary>
        /// Speed, acceleration and lifetime have equal min and max, so only scale, particle count
        /// and rotation speed vary.
        /// </summary>
        protected override void InitializeConstants()
        {
            base.textureFilename = dBase.GamePrefix + "Texturas/Particulas/chispasSierra";
            base.minInitialSpeed = 2f;
            base.maxInitialSpeed = 2f;
            base.minAcceleration = 120f;
            base.maxAcceleration = 120f;
            base.minLifetime = 1f;
            base.maxLifetime = 1f;
            base.minScale = 0.28f;
            base.maxScale = 0.56f;
            base.minNumParticles = 4;
            base.maxNumParticles = 13;
            base.minRotationSpeed = 0f;
            base.maxRotationSpeed = 10f;
            base.blendState = BlendState.AlphaBlend;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Vector2 v)
        {
            // The base sets up the particle first; the random 10 to 50 is added on top of the X
            // acceleration it chose.
            base.InitializeParticle(p, where, v);
            p.Acceleration.X += cFunctions.RandomBetween(dBase, 10f, 50f);
        }
    }
}
