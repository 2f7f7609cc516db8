/*
 * Configures the particle system for an enemy explosion. Each burst spawns 4 to 6 smoke puffs from
 * the `explosionHumo` texture with speed and acceleration fixed at 10, a half-second life, scale
 * 0.1 to 0.8, no spin and alpha blending. Every particle also gets a random extra push along X.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cExplosionEnemigo2D : cParticleSystemFake3D
    {
        public cExplosionEnemigo2D(cBase dBase, List<ParticleSystem3D> listaParticulas) : base(dBase)
        {
        }
        protected override void InitializeConstants()
        {
            textureFilename = dBase.GamePrefix + "Texturas/Particulas/explosionHumo";

            minInitialSpeed = 10;
            maxInitialSpeed = 10;

            minAcceleration = 10;
            maxAcceleration = 10;

            minLifetime = 0.5f;
            maxLifetime = 0.5f;

            minScale = 0.1f;
            maxScale = 0.8f;

            minNumParticles = 4;
            maxNumParticles = 6;

            minRotationSpeed = 0;
            maxRotationSpeed = 0;

            blendState = BlendState.AlphaBlend;
        }
        protected override void InitializeParticle(Particle p, Vector2 where, Vector2 v)
        {
            base.InitializeParticle(p, where, v);
            // Added after the base setup, giving an X acceleration of the base value plus 10 to
            // 50.
            p.Acceleration.X += cFunctions.RandomBetween(dBase, 10, 50);
        }
    }
}
