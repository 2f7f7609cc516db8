using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// Small helpers shared by the engine and the game: errors, random numbers, angles and sizes.
    /// </summary>
    public static class cFunctions
    {
        /// <summary>
        /// Throws an exception with the message; the level pools rely on it to stop.
        /// </summary>
        public static void LanzarExcepcion(string mensaje)
        {
            throw new Exception(mensaje);
        }

        /// <summary>
        /// A random float from min to max, taken from dBase.Random.
        /// </summary>
        public static float RandomBetween(cBase dBase, float min, float max)
        {
            return min + (float)dBase.Random.NextDouble() * (max - min);
        }

        /// <summary>
        /// The value porcentaje (0..1) of the way from a to b.
        /// </summary>
        public static float GetValorIntermedioDadoPorcentaje(float a, float b, float porcentaje)
        {
            return a + (b - a) * porcentaje;
        }

        /// <summary>
        /// How near two planes are: 1 at the same Position2D, falling to 0 at range and beyond.
        /// </summary>
        public static float DistanceRelationEntreDosPlanos3D(cPlano3D a, cPlano3D b, float range)
        {
            float distancia = Vector2.Distance(a.Position2D, b.Position2D);
            return MathHelper.Clamp(1f - distancia / range, 0f, 1f);
        }

        /// <summary>
        /// The unit vector pointing at the angle, given in degrees.
        /// </summary>
        public static Vector2 PolarToCartesian(float grados)
        {
            float radianes = MathHelper.ToRadians(grados);
            return new Vector2((float)Math.Cos(radianes), (float)Math.Sin(radianes));
        }

        /// <summary>
        /// The vector of the given length pointing at the angle, given in radians.
        /// </summary>
        public static Vector2 AngleToV2(float angle, float length = 1f)
        {
            return length * new Vector2((float)Math.Cos(angle), (float)Math.Sin(angle));
        }

        /// <summary>
        /// Turns currentAngle towards the angle from position to faceThis, by at most turnSpeed
        /// radians, and returns the new angle in -Pi..Pi.
        /// </summary>
        public static float TurnToFace(Vector2 position, Vector2 faceThis, float currentAngle, float turnSpeed)
        {
            float deseado = (float)Math.Atan2(faceThis.Y - position.Y, faceThis.X - position.X);
            float diferencia = MathHelper.WrapAngle(deseado - currentAngle);
            diferencia = MathHelper.Clamp(diferencia, -turnSpeed, turnSpeed);
            return MathHelper.WrapAngle(currentAngle + diferencia);
        }

        /// <summary>
        /// The texture's width and height in pixels.
        /// </summary>
        public static Vector2 GetTextureSize(Texture2D texture)
        {
            return new Vector2(texture.Width, texture.Height);
        }
    }
}
