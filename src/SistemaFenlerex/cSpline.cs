using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A path through the added points, walked straight from point to point; every stretch
    /// between two points takes the same share of the path, whatever its distance. A path is
    /// TotalLength (40) long, and each update moves it on by the speed given: a speed of 1 runs
    /// a path in 40 updates, one second at the game's 40 updates a second, and a speed of 40 or
    /// more ends it in one step.
    /// </summary>
    public class cSpline
    {
        public const float LONGITUD_TOTAL = 40f;

        protected cBase dBase;
        protected List<Vector3> listaPuntos = new List<Vector3>();
        private float actualLength;

        public cSpline(cBase dBase)
        {
            this.dBase = dBase;
        }

        /// <summary>
        /// Adds a point. The callers mark their last point with true; the path is worked out on
        /// the fly, so every point counts either way.
        /// </summary>
        public void AddPoint(Vector3 punto, bool ultimoPunto)
        {
            this.listaPuntos.Add(punto);
        }

        public void AddPoint2D(Vector2 punto, bool ultimoPunto = false)
        {
            this.AddPoint(new Vector3(punto, 0f), ultimoPunto);
        }

        /// <summary>
        /// Removes every point and goes back to the start.
        /// </summary>
        public void Clear()
        {
            this.listaPuntos.Clear();
            this.actualLength = 0f;
        }

        public void Restart()
        {
            this.actualLength = 0f;
        }

        public void ForceEnd()
        {
            this.actualLength = LONGITUD_TOTAL;
        }

        /// <summary>
        /// Jumps to a random place on the path, so objects that share a path move out of step.
        /// </summary>
        public void SetAleatLength()
        {
            this.actualLength = (float)this.dBase.Random.NextDouble() * LONGITUD_TOTAL;
        }

        /// <summary>
        /// Moves on by speed and starts again from the beginning after the end (a loop).
        /// </summary>
        public void Update(float speed)
        {
            this.actualLength = (this.actualLength + speed) % LONGITUD_TOTAL;
            if (this.actualLength < 0f) this.actualLength += LONGITUD_TOTAL;
        }

        /// <summary>
        /// Moves on by speed and stays at the end once there.
        /// </summary>
        public void UpdateUntilEnd(float speed)
        {
            this.actualLength = MathHelper.Clamp(this.actualLength + speed, 0f, LONGITUD_TOTAL);
        }

        public float ActualLength
        {
            get { return this.actualLength; }
        }

        public float TotalLength
        {
            get { return LONGITUD_TOTAL; }
        }

        public bool EndState
        {
            get { return this.actualLength >= LONGITUD_TOTAL; }
        }

        public bool MiddleStatePassed
        {
            get { return this.actualLength >= 0.5f * LONGITUD_TOTAL; }
        }

        /// <summary>
        /// The point at the current place on the path (zero while there are no points).
        /// </summary>
        public Vector3 GetActualPoint()
        {
            if (this.listaPuntos.Count == 0) return Vector3.Zero;
            if (this.listaPuntos.Count == 1) return this.listaPuntos[0];

            float t = this.actualLength / LONGITUD_TOTAL * (this.listaPuntos.Count - 1);
            int i = Math.Min((int)t, this.listaPuntos.Count - 2);
            return Vector3.Lerp(this.listaPuntos[i], this.listaPuntos[i + 1], t - i);
        }

        public Vector2 GetActualPoint2D()
        {
            Vector3 punto = this.GetActualPoint();
            return new Vector2(punto.X, punto.Y);
        }
    }
}
