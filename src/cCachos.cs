/*
 * A physics debris piece. Activar switches its physics on and gives it a position, a scale and a
 * random launch velocity chosen by cTipo. UpdateMovimiento waits for a 1 to 3 second timer, then
 * fades the piece and calls Reset, which switches physics off and moves it back to basePosition.
 * Each update, UpdatePositionExtended limits the spin and copies the body rotation onto the drawn
 * plane.
 */
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    public class cCachos : cPlano3DPhy
    {
        cBaseExtendida dBaseExtendida;
        int indexPersonaje;
        public enum cTipo { personaje, enemigo, valor10, valor25 }
        cTipo tipo;

        //movimiento:
        cTimer temporizadorEnPantalla;
        bool enPantalla;
        bool noRotation;

        /// <summary>
        /// The constructor replaces this with the spawn position, and Reset moves the piece back
        /// here.
        /// </summary>
        Vector2 basePosition = cFondo.POSICIONATOMARPORCULO2D;

        float rangoAngular = 1;
        public Vector2 BaseScale = new Vector2(90, 45);
        
        public cCachos(cBaseExtendida dBaseExtendida, string textureName, Vector2 pos, int indexPersonaje)
            : base(dBaseExtendida, textureName, pos, 0.15f * new Vector2(90, 45), cPhyBodyType.Dynamic, cShapeType.CircleCollider)
        {
            NombreEspecial = "Cacho";
            this.dBaseExtendida = dBaseExtendida;
            this.basePosition = pos;
            // The base constructor receives 0.15 times this size. The drawn scale is then set to
            // the full 90 by 45, and Activar later sets it to scaleMultiplier times BaseScale.
            Scale2D = new Vector2(90, 45);
            this.indexPersonaje = indexPersonaje;
            Body.EsPlataforma = true;
            Body.EsParticula = true;


            autoRot = true;



            temporizadorEnPantalla = new cTimer(dBase);

        }

        /// <summary>
        /// areaAccion packs a rectangle as (minX, maxX, minY, maxY). Inside it, the whole velocity
        /// is replaced by one along negative Y whose size is 6 times the distance to maxY, so any X
        /// speed is dropped: for maxY 100 and Y 80 the result is (0, -120). Outside the rectangle
        /// the velocity is left unchanged.
        /// </summary>
        public override void ComprobarFlotacion(Vector4 areaAccion)
        {
            
            bool dentro = true;

            if (WorldPosition2D.X < areaAccion.X)
            {
                dentro = false;
            }

            if (WorldPosition2D.X > areaAccion.Y)
            {
                dentro = false;
            }

            if (WorldPosition2D.Y < areaAccion.Z)
            {
                dentro = false;
            }
            if (WorldPosition2D.Y > areaAccion.W)
            {
                dentro = false;
            }

            if (dentro)
            {
                float dist = System.Math.Abs(areaAccion.W - WorldPosition2D.Y);
                Velocity = -6 * dist* Vector2.UnitY;
            }
        }

        #region movimiento

        public void UpdateMovimiento()
        {
            if (enPantalla)
            {
                // Fading starts only once the timer set by Activar reports zero. Reset(false)
                // keeps the faded value, and in this class Fading goes back to 1 only through
                // Reset(true).
                if (temporizadorEnPantalla.GetZero())
                {
                    DecrementarFading(2f);
                    if (Fading <= 0)
                    {
                        Reset(false);
                        enPantalla = false;
                    }
                }
                temporizadorEnPantalla.Update();
            }
        }

        /// <summary>
        /// Random.Next excludes its upper bound. A personaje piece is therefore offset 0 to 49
        /// units on each axis, with a vertical speed of 0 to 3999 and a horizontal speed of -10000
        /// to 9999. An enemigo piece uses a tenth of those ranges, and valor10 or valor25 pieces
        /// get vertical speed only and no rotation.
        /// </summary>
        public void Activar(Vector2 pos,float scaleMultiplier,cTipo tipo)
        {
            this.tipo = tipo;
            ActivateFisica2D();
            this.Scale2D = scaleMultiplier * BaseScale;
            switch (tipo)
            {
                case cTipo.personaje:
                    Position2D = pos + new Vector2(dBase.Random.Next(0, 50), dBase.Random.Next(0, 50));
                    Velocity = dBaseExtendida.Random.Next(0, 4000) * Vector2.UnitY
                        + (-10000 + dBaseExtendida.Random.Next(0, 20000)) * Vector2.UnitX;
                    noRotation = false;
                    break;
                case cTipo.enemigo:
                    Position2D = pos + new Vector2(dBase.Random.Next(0, 10), dBase.Random.Next(0, 10));
                    Velocity = dBaseExtendida.Random.Next(0, 400) * Vector2.UnitY
                        + (-1000 + dBaseExtendida.Random.Next(0, 2000)) * Vector2.UnitX;
                    noRotation = false;
                    break;
                case cTipo.valor10:
                case cTipo.valor25:
                    Position2D = pos + new Vector2(dBase.Random.Next(0, 10), dBase.Random.Next(0, 10));
                    Velocity = dBaseExtendida.Random.Next(0, 2000) * Vector2.UnitY;
                    noRotation = true;
                    break;
            }

            // NextDouble lies in [0, 1), so fading begins after 1 to just under 3 seconds.
            temporizadorEnPantalla.ActualTime = (1f + 2f * (float)dBase.Random.NextDouble());
            enPantalla = true;
        }
        #endregion

        public override void UpdatePositionExtended()
        {
            // Angular velocity is clamped to plus or minus rangoAngular (1). noRotation then pins
            // the rotation to zero before autoRot copies it to PlaneRotation, so valor pieces are
            // drawn unrotated.
            if (fix.Body.AngularVelocity > rangoAngular)
                fix.Body.AngularVelocity = rangoAngular;

            if (fix.Body.AngularVelocity < -rangoAngular)
                fix.Body.AngularVelocity = -rangoAngular;

            if (noRotation)
            {

                fix.Body.AngularDamping = 0;
                fix.Body.Rotation = 0;
            }

            if (autoRot)
            {
                PlaneRotation = fix.Body.Rotation;
            }
        }

        public void Reset(bool total)
        {
            DisableAndDesactivateFisica2D();
            Position2D = basePosition;
            temporizadorEnPantalla.ActualTime = 0;
            enPantalla = false;
            noRotation = false;
            tipo = cTipo.personaje;
            if (total)
            {
                Fading = 1;
            }
        }

        public override void CalculateLocalWorldExtendedBefore()
        {
            if (AutoLocalWorldExtended)
            {
                // XNA multiplies row vectors, so this scales first, then rotates about Z, then
                // translates.
                localWorld = Matrix.CreateScale(scale) * Matrix.CreateRotationZ(PlaneRotation) * Matrix.CreateTranslation(position);
            }
        }
    }
}
