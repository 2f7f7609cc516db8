/*
 * A particle burst of two jump puffs that each live one second, with no initial speed, a random
 * scale between 0.08 and 0.32 and a rotation speed of up to 4, alpha blended. After the base
 * initializer runs, each particle gets an extra acceleration of 10 to 50 along +X, so the pair
 * drifts sideways.
 */
using System.Collections.Generic;
//
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
//


namespace SistemaFenlerexNamespace
{
    public class cSaltoPlugemon2D : cParticleSystemFake3D
    {
        public cSaltoPlugemon2D(cBase dBase, List<ParticleSystem3D> listaParticulas) : base(dBase) { }
        protected override void InitializeConstants()
        {
            textureFilename = dBase.GamePrefix + "Texturas/Particulas/saltoPersonaje";
            minInitialSpeed = 0;
            maxInitialSpeed = 0;
            minAcceleration = 0;
            maxAcceleration = 0;
            minLifetime = 1f;
            maxLifetime = 1f;
            minScale = 0.080000006f;
            maxScale = 0.32000002f;
            minNumParticles = 2;
            maxNumParticles = 2;
            minRotationSpeed = 0;
            maxRotationSpeed = 4;
            base.blendState = BlendState.AlphaBlend;
        }
        protected override void InitializeParticle(Particle p, Vector2 where, Vector2 v)
        {
            base.InitializeParticle(p, where, v);
            p.Acceleration.X += cFunctions.RandomBetween(dBase, 10, 50);
        }
    }
}
