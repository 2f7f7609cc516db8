/*
 * Sets up an alpha-blended particle effect with the saltoPersonaje texture. Particles start
 * motionless with no base acceleration or spin, live 1 second, are scaled 0.28 to 0.56 and number
 * 40 to 130. InitializeParticle then adds 10 to 50 to each particle's X acceleration, so the trail
 * drifts toward positive X.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    public class cEstelaFuego2D : cParticleSystemFake3D
    {
        public cEstelaFuego2D(cBase dBase, List<ParticleSystem3D> listaParticulas)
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
            maxAcceleration = 0.0f;

            minLifetime = 1f;
            maxLifetime = 1f;

            minScale = 0.28f;
            maxScale = 0.56f;

            minNumParticles = 40;
            maxNumParticles = 130;

            minRotationSpeed = 0f;
            maxRotationSpeed = 0f;

            blendState = BlendState.AlphaBlend;


        }


        protected override void InitializeParticle(Particle p, Vector2 where, Vector2 v)
        {
            base.InitializeParticle(p, where, v);
            
            p.Acceleration.X += cFunctions.RandomBetween(dBase,10, 50); 
        }
        #endregion
    }
}
