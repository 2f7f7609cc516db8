/*
 * Sets up an alpha-blended particle effect with the saltoPersonaje texture. Particles have no
 * initial speed and a base acceleration of 0 to 10. They live 1 to 2 seconds, are scaled 0.16 to
 * 6.4, number 6 to 20 and spin at up to 2.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cParticulaMovimientoEnemigo2D : cParticleSystemFake3D
    {
        public cParticulaMovimientoEnemigo2D(cBase dBase, List<ParticleSystem3D> listaParticulas)
            : base(dBase)
        {

        }

        #region cParticleSystem3D Members

        protected override void InitializeConstants()
        {
            textureFilename = dBase.GamePrefix + "Texturas/Particulas/saltoPersonaje";
            minInitialSpeed = 0.0f;
            maxInitialSpeed = 0.0f;

            minAcceleration = 0.0f;
            maxAcceleration = 10.0f;

            minLifetime = 1f;
            maxLifetime = 2f;

            minScale = 0.04f*4;
            maxScale = 1.6f*4;

            minNumParticles = 6;
            maxNumParticles = 20;

            minRotationSpeed = 00f;
            maxRotationSpeed = 2f;

            blendState = BlendState.AlphaBlend;


        }


        protected override void InitializeParticle(Particle p, Vector2 where, Vector2 v)
        {
            base.InitializeParticle(p, where, v);
            
            // Subtracting 400 to 900 from each particle's X acceleration pushes the particles
            // toward negative X, far more strongly than the base acceleration range.
            p.Acceleration.X -= cFunctions.RandomBetween(dBase, 400, 900);
        }
        #endregion
    }
}
