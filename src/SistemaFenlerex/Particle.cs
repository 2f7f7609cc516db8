using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// One particle of a cParticleSystemFake3D: position and motion in the world's XY plane (Y up),
    /// plus its life, size and spin. Fields are public so systems can change them in place.
    /// </summary>
    public class Particle
    {
        public Vector2 Position;
        public Vector2 Velocity;
        public Vector2 Acceleration;
        /// <summary>Depth (world Z) the particle is drawn at.</summary>
        public float Z;
        public float Lifetime;
        public float Scale;
        public float Rotation;
        public float RotationSpeed;
        public float TimeSinceStart;

        /// <summary>Alive until TimeSinceStart reaches Lifetime.</summary>
        public bool Active
        {
            get { return TimeSinceStart < Lifetime; }
        }

        /// <summary>Restarts the particle with the given values.</summary>
        public void Initialize(Vector2 position, Vector2 velocity, Vector2 acceleration, float lifetime, float scale, float rotationSpeed)
        {
            this.Position = position;
            this.Velocity = velocity;
            this.Acceleration = acceleration;
            this.Lifetime = lifetime;
            this.Scale = scale;
            this.RotationSpeed = rotationSpeed;
            this.Rotation = 0f;
            this.TimeSinceStart = 0f;
        }

        /// <summary>Moves the particle on by dt seconds.</summary>
        public void Update(float dt)
        {
            Velocity += Acceleration * dt;
            Position += Velocity * dt;
            Rotation += RotationSpeed * dt;
            TimeSinceStart += dt;
        }
    }
}
