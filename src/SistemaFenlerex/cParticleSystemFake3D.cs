using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// 2D particle system (after the XNA particle sample) living in the world's XY plane: particles
    /// move in world units and are drawn as sprites at the screen point the camera projects them to,
    /// sized by the perspective there. Subclasses set the constants in InitializeConstants.
    /// </summary>
    public abstract class cParticleSystemFake3D
    {
        protected cBase dBase;
        protected string textureFilename;
        protected float minInitialSpeed;
        protected float maxInitialSpeed;
        protected float minAcceleration;
        protected float maxAcceleration;
        protected float minLifetime;
        protected float maxLifetime;
        protected float minScale;
        protected float maxScale;
        protected float minRotationSpeed;
        protected float maxRotationSpeed;
        protected int minNumParticles;
        protected int maxNumParticles;
        protected BlendState blendState = BlendState.AlphaBlend;

        /// <summary>Tints the particles by 1 - GlobalBackLight2D, like the back-lit planes.</summary>
        public bool UseBackLightColor = true;

        private Texture2D texture;
        private readonly List<Particle> activas = new List<Particle>();
        private readonly Stack<Particle> libres = new Stack<Particle>();

        /// <summary>Creates the system and lets the subclass set its constants.</summary>
        protected cParticleSystemFake3D(cBase dBase)
        {
            this.dBase = dBase;
            this.InitializeConstants();
        }

        /// <summary>Sets textureFilename and the min/max constants.</summary>
        protected abstract void InitializeConstants();

        /// <summary>Number of live particles.</summary>
        public int NumParticulasActivas
        {
            get { return activas.Count; }
        }

        /// <summary>Emits a burst of minNumParticles..maxNumParticles particles at pos, each with vel plus a random push.</summary>
        public void AddParticle(Vector3 pos, Vector3 vel)
        {
            int n = dBase.Random.Next(minNumParticles, maxNumParticles + 1);
            for (int i = 0; i < n; i++)
            {
                Particle p = libres.Count > 0 ? libres.Pop() : new Particle();
                this.InitializeParticle(p, new Vector2(pos.X, pos.Y), new Vector2(vel.X, vel.Y));
                p.Z = pos.Z;
                activas.Add(p);
            }
        }

        /// <summary>Starts p at where with velocity v plus a random direction times a random speed.</summary>
        protected virtual void InitializeParticle(Particle p, Vector2 where, Vector2 v)
        {
            float angulo = this.Entre(0, MathHelper.TwoPi);
            Vector2 direccion = new Vector2((float)Math.Cos(angulo), (float)Math.Sin(angulo));
            p.Initialize(where,
                         v + this.Entre(minInitialSpeed, maxInitialSpeed) * direccion,
                         this.Entre(minAcceleration, maxAcceleration) * direccion,
                         this.Entre(minLifetime, maxLifetime),
                         this.Entre(minScale, maxScale),
                         this.Entre(minRotationSpeed, maxRotationSpeed));
        }

        private float Entre(float a, float b)
        {
            return a + (float)dBase.Random.NextDouble() * (b - a);
        }

        /// <summary>Moves every particle on by the last frame's time and retires the dead ones.</summary>
        public void Update()
        {
            float dt = dBase.LastMilliseconds / 1000f;
            for (int i = activas.Count - 1; i >= 0; i--)
            {
                activas[i].Update(dt);
                if (!activas[i].Active)
                {
                    libres.Push(activas[i]);
                    activas.RemoveAt(i);
                }
            }
        }

        /// <summary>Draws the live particles; they fade in and out over their life.</summary>
        public void Draw()
        {
            if (activas.Count == 0) return;
            if (texture == null || texture.IsDisposed)
            {
                texture = dBase.Game.Content.Load<Texture2D>(textureFilename);
            }
            Viewport vp = dBase.Game.GraphicsDevice.Viewport;
            Matrix view = dBase.ActualDrawingCamera.ViewMatrix;
            Matrix proj = dBase.ActualDrawingCamera.ProjectionMatrix;
            Vector2 origen = new Vector2(texture.Width / 2f, texture.Height / 2f);
            Color tinte = UseBackLightColor ? new Color((1 - dBase.GlobalBackLight2D) * Vector3.One) : Color.White;

            dBase.SpriteBatch.Begin(SpriteSortMode.Deferred, blendState);
            foreach (Particle p in activas)
            {
                Vector3 mundo = new Vector3(p.Position, p.Z);
                Vector3 a = vp.Project(mundo, proj, view, Matrix.Identity);
                if (a.Z < 0 || a.Z > 1) continue;
                Vector3 b = vp.Project(mundo + Vector3.UnitX, proj, view, Matrix.Identity);
                float pixelesPorUnidad = Vector2.Distance(new Vector2(a.X, a.Y), new Vector2(b.X, b.Y));
                float t = p.TimeSinceStart / p.Lifetime;
                float alpha = 4 * t * (1 - t);
                float escala = p.Scale * (0.75f + 0.25f * t) * pixelesPorUnidad;
                dBase.SpriteBatch.Draw(texture, new Vector2(a.X, a.Y), null, tinte * alpha, p.Rotation, origen, escala, SpriteEffects.None, 0f);
            }
            dBase.SpriteBatch.End();
        }
    }
}
