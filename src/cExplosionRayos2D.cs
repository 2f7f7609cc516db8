/*
 * Configures a particle effect using the rayos1 texture. Its particles have no initial speed or
 * base acceleration, are randomly sized and spin up to 10. Each new particle then gets an extra
 * random rightward acceleration, so the sprites drift right while rotating. Alpha blending is used
 * to draw them.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace SistemaFenlerexNamespace
{
    public class cExplosionRayos2D : cParticleSystemFake3D
    {
        public cExplosionRayos2D(cBase dBase, List<ParticleSystem3D> listaParticulas, int indRayo)
            :base(dBase)
        {
        }

        protected override void InitializeConstants()
        {
            textureFilename = dBase.GamePrefix + "Texturas/Particulas/rayos1";
            minInitialSpeed = 0;
            maxInitialSpeed = 0;
            minAcceleration = 0;
            maxAcceleration = 0;
            // lasts 1 second
            minLifetime = 1;
            maxLifetime = 1;
            // size between 0.28 and 0.56
            minScale = 0.28f;
            maxScale = 0.56f;
            minNumParticles = 0;
            maxNumParticles = 0;
            //rango de angulo
            minRotationSpeed = 0.0f;
            maxRotationSpeed = 10.0f;
            blendState = BlendState.AlphaBlend;
        }

        protected override void InitializeParticle(Particle p, Vector2 where, Vector2 v)
        {
            base.InitializeParticle(p, where, v);
            //aceleracion hacia la derecha
            p.Acceleration.X += cFunctions.RandomBetween(dBase, 10, 50);
        }

    }
}
