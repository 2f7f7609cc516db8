using System;
using FarseerPhysics.Dynamics;
using Microsoft.Xna.Framework;

namespace SistemaFenlerexNamespace
{
    /// <summary>
    /// A plane with a 2D physics body. The body is built from the shape and the plane's size, and
    /// each physics update moves the plane to its body.
    /// </summary>
    public class cPlano3DPhy : cPlano3D
    {
        /// <summary>
        /// Longest time, in seconds, the physics advances in one update, so a slow frame does not
        /// throw bodies through the floor.
        /// </summary>
        private const float MAX_PASO_FISICA = 0.05f;

        /// <summary>The body's only fixture.</summary>
        public Fixture fix;

        /// <summary>When true the plane takes the body's rotation on each physics update.</summary>
        public bool autoRot = true;

        /// <summary>
        /// Builds the body (enabled) at pos: a box of size scale, or a circle whose diameter is
        /// scale.Y. The body keeps this plane in data and its size in scale.
        /// </summary>
        public cPlano3DPhy(cBase dBase, string textureName, Vector2 pos, Vector2 scale, cPhyBodyType phyBodyType, cShapeType shapeType)
            : base(dBase, textureName, pos, scale)
        {
            Body body = new Body(dBase.World, phyBodyType == cPhyBodyType.Dynamic ? BodyType.Dynamic : BodyType.Static, pos);
            body.data = this;
            body.scale = scale;
            this.fix = new Fixture(body, shapeType == cShapeType.CircleCollider, scale);
        }

        /// <summary>The physics body.</summary>
        public Body Body
        {
            get { return this.fix.Body; }
        }

        /// <summary>The body's linear velocity, in units per second.</summary>
        public Vector2 Velocity
        {
            get { return this.fix.Body.LinearVelocity; }
            set { this.fix.Body.LinearVelocity = value; }
        }

        /// <summary>
        /// Moves the plane and its body, and stops the body, so a plane held in place each frame
        /// (hooked, frozen, carried) does not gather speed.
        /// </summary>
        public override Vector2 Position2D
        {
            get { return base.Position2D; }
            set
            {
                base.Position2D = value;
                if (this.fix != null)
                {
                    this.fix.Body.Position = value;
                    this.fix.Body.LinearVelocity = Vector2.Zero;
                }
            }
        }

        /// <summary>
        /// Turns the body on at the plane's position, keeping the Rotation and Friccion it was given.
        /// </summary>
        public void ActivateFisica2D()
        {
            this.fix.Body.Position = base.Position2D;
            this.fix.Body.Enabled = true;
        }

        /// <summary>Turns the body off and stops it.</summary>
        public void DisableAndDesactivateFisica2D()
        {
            this.fix.Body.Enabled = false;
            this.fix.Body.LinearVelocity = Vector2.Zero;
            this.fix.Body.AngularVelocity = 0;
        }

        /// <summary>Hook called after each physics update has moved the plane to its body.</summary>
        public virtual void UpdatePositionExtended()
        {
        }

        /// <summary>
        /// Hook for water areas, given as (minX, maxX, minY, maxY); the base plane does not float.
        /// </summary>
        public virtual void ComprobarFlotacion(Vector4 areaAccion)
        {
        }

        /// <summary>
        /// True when a circle of the given radius around punto touches the body's shape.
        /// </summary>
        public bool EstaEnElInteriorDeMiArea(Vector2 punto, float radio)
        {
            Body body = this.fix.Body;
            Vector2 d = punto - body.Position;
            if (this.fix.EsCirculo)
            {
                return d.Length() <= this.fix.Radio + radio;
            }
            float cos = (float)Math.Cos(body.Rotation), sin = (float)Math.Sin(body.Rotation);
            Vector2 p = new Vector2(d.X * cos + d.Y * sin, -d.X * sin + d.Y * cos);
            Vector2 h = 0.5f * body.scale;
            return Vector2.Distance(p, Vector2.Clamp(p, -h, h)) <= radio;
        }

        /// <summary>
        /// Steps dBase.World by the last update's time (at most MAX_PASO_FISICA), then moves each
        /// enabled body's plane to it and calls its UpdatePositionExtended, and its
        /// ComprobarFlotacion with the area (minX, maxX, minY, maxY) of each plane named "Agua".
        /// </summary>
        public static void ActualizarFisica2D(cBase dBase)
        {
            if (dBase.World == null)
            {
                return;
            }
            float segundos = Math.Min(dBase.LastMilliseconds / 1000f, MAX_PASO_FISICA);
            if (segundos <= 0)
            {
                return;
            }
            dBase.World.Step(segundos);
            for (int i = 0; i < dBase.World.BodyList.Count; i++)
            {
                Body body = dBase.World.BodyList[i];
                if (body.Enabled && body.data != null)
                {
                    body.data.SeguirAlBody();
                }
            }
            foreach (cPlano3D agua in dBase.ListaObjetos3D)
            {
                if (agua.NombreEspecial != "Agua") continue;
                Vector2 p = agua.Position2D, h = 0.5f * agua.Scale2D;
                Vector4 area = new Vector4(p.X - h.X, p.X + h.X, p.Y - h.Y, p.Y + h.Y);
                foreach (Body body in dBase.World.BodyList)
                {
                    if (body.Enabled && body.data != null) body.data.ComprobarFlotacion(area);
                }
            }
        }

        /// <summary>
        /// Moves the plane (not through the virtual setter) to the body, and its rotation when autoRot.
        /// </summary>
        private void SeguirAlBody()
        {
            base.Position2D = this.fix.Body.Position;
            if (this.autoRot)
            {
                this.PlaneRotation = this.fix.Body.Rotation;
            }
            this.UpdatePositionExtended();
        }
    }
}
