// Stand-in for the author's variant of the Farseer Physics library (FarseerPhysics.Dynamics), a fork whose Body
// carries the game's own fields (EsPlataforma, EsPersonaje, Friccion, scale, mainName, data...). No package serves
// it, so this is a small working 2D physics under the names the game uses: gravity, static and dynamic bodies, box
// and circle fixtures, contacts that call OnCollision when they begin (false = pass through) and OnSeparation when
// they end, dynamic bodies pushed out along the contact normal, friction. 1 physics unit = 1 game unit, Y up.
using System;
using System.Collections.Generic;
using FarseerPhysics.Dynamics.Contacts;
using Microsoft.Xna.Framework;
using SistemaFenlerexNamespace;

namespace FarseerPhysics.Dynamics
{
    /// <summary>Static bodies never move by themselves; dynamic ones fall and are pushed.</summary>
    public enum BodyType { Static, Dynamic }

    /// <summary>Called when a contact begins; returning false lets the bodies pass through.</summary>
    public delegate bool CollisionEventHandler(Fixture fixtureA, Fixture fixtureB, Contact contact);

    /// <summary>Called when a touching contact ends.</summary>
    public delegate void SeparationEventHandler(Fixture fixtureA, Fixture fixtureB);

    /// <summary>
    /// The physics world: steps every enabled body and keeps the contacts between them.
    /// </summary>
    public class World
    {
        /// <summary>Gap under which two fixtures still count as touching, so resting contacts persist.</summary>
        private const float MARGEN_CONTACTO = 1f;
        /// <summary>Largest move of a body in one sub-step, so fast bodies do not tunnel.</summary>
        private const float MAX_DESPLAZAMIENTO = 16f;
        private const int MAX_SUBPASOS = 8;

        public Vector2 Gravity;
        public List<Body> BodyList = new List<Body>();

        private Dictionary<long, Contact> contactos = new Dictionary<long, Contact>();
        private List<Body> activos = new List<Body>();
        private List<long> terminados = new List<long>();

        public World(Vector2 gravity)
        {
            this.Gravity = gravity;
        }

        /// <summary>
        /// Advances the world by dt seconds, in as many sub-steps as the fastest body needs.
        /// </summary>
        public void Step(float dt)
        {
            this.activos.Clear();
            float vMax = 0;
            foreach (Body b in this.BodyList)
            {
                if (!b.Enabled) continue;
                this.activos.Add(b);
                if (b.BodyType == BodyType.Dynamic) vMax = Math.Max(vMax, b.LinearVelocity.Length() + this.Gravity.Length() * dt);
            }
            int n = Math.Min(MAX_SUBPASOS, Math.Max(1, (int)Math.Ceiling(vMax * dt / MAX_DESPLAZAMIENTO)));
            for (int i = 0; i < n; i++)
            {
                this.SubPaso(dt / n);
            }
        }

        private void SubPaso(float h)
        {
            foreach (Body b in this.activos)
            {
                if (!b.Enabled || b.BodyType != BodyType.Dynamic) continue;
                b.LinearVelocity += this.Gravity * h;
                b.AngularVelocity /= 1f + h * b.AngularDamping;
                b.Position += b.LinearVelocity * h;
                b.Rotation += b.AngularVelocity * h;
            }

            foreach (Contact c in this.contactos.Values) c.Visto = false;

            // Each dynamic body against every static body and every later dynamic body, twice so
            // that stacked bodies settle.
            for (int k = 0; k < 2 * this.activos.Count; k++)
            {
                int i = k % this.activos.Count;
                if (this.activos[i].BodyType != BodyType.Dynamic) continue;
                for (int j = 0; j < this.activos.Count; j++)
                {
                    Body a = this.activos[i], b = this.activos[j];
                    if (!a.Enabled || !b.Enabled || (b.BodyType == BodyType.Dynamic && j <= i)) continue;
                    foreach (Fixture fa in a.FixtureList)
                        foreach (Fixture fb in b.FixtureList)
                            this.Tocar(fa, fb);
                }
            }

            // Contacts whose pair no longer overlaps (or whose body was disabled) end here.
            this.terminados.Clear();
            foreach (KeyValuePair<long, Contact> par in this.contactos)
                if (!par.Value.Visto) this.terminados.Add(par.Key);
            foreach (long clave in this.terminados)
            {
                Contact c = this.contactos[clave];
                this.contactos.Remove(clave);
                if (!c.Touching) continue;
                if (c.FixtureA.OnSeparation != null) c.FixtureA.OnSeparation(c.FixtureA, c.FixtureB);
                if (c.FixtureB.OnSeparation != null) c.FixtureB.OnSeparation(c.FixtureB, c.FixtureA);
            }
        }

        private void Tocar(Fixture fa, Fixture fb)
        {
            Vector2 ea = fa.Extension(), eb = fb.Extension();
            Vector2 d = fb.Body.Position - fa.Body.Position;
            if (Math.Abs(d.X) > ea.X + eb.X + MARGEN_CONTACTO || Math.Abs(d.Y) > ea.Y + eb.Y + MARGEN_CONTACTO) return;

            Vector2 normal;
            float prof = Profundidad(fa, fb, out normal);
            if (prof < -MARGEN_CONTACTO) return;

            long clave = ((long)Math.Min(fa.Id, fb.Id) << 32) | (uint)Math.Max(fa.Id, fb.Id);
            Contact c;
            if (!this.contactos.TryGetValue(clave, out c))
            {
                c = new Contact(fa, fb);
                this.contactos.Add(clave, c);
            }
            bool yaVisto = c.Visto;
            c.Visto = true;

            if (!c.Touching)
            {
                if (yaVisto) return;
                // Begin: each fixture's handler gets itself first. A false answer keeps the contact
                // disabled and not touching, so the handlers are asked again while the pair overlaps.
                c.Enabled = true;
                if (fa.OnCollision != null) c.Enabled = fa.OnCollision(fa, fb, c) && c.Enabled;
                if (fb.OnCollision != null) c.Enabled = fb.OnCollision(fb, fa, c) && c.Enabled;
                c.Touching = c.Enabled;
                if (!c.Enabled || !fa.Body.Enabled || !fb.Body.Enabled) return;
                prof = Profundidad(fa, fb, out normal);
            }
            if (prof > 0) Resolver(fa.Body, fb.Body, normal, prof);
        }

        /// <summary>
        /// Pushes the dynamic bodies apart along the normal (from a to b), removes the velocity
        /// into each other and applies friction from the larger Friccion of the two.
        /// </summary>
        private static void Resolver(Body a, Body b, Vector2 n, float prof)
        {
            float wa = a.BodyType == BodyType.Dynamic ? 1f / a.Mass : 0f;
            float wb = b.BodyType == BodyType.Dynamic ? 1f / b.Mass : 0f;
            float w = wa + wb;
            if (w <= 0) return;
            a.Position -= n * (prof * wa / w);
            b.Position += n * (prof * wb / w);

            Vector2 vr = b.LinearVelocity - a.LinearVelocity;
            float vn = Vector2.Dot(vr, n);
            if (vn >= 0) return;
            float jn = -vn / w;
            Vector2 impulso = jn * n;
            Vector2 t = vr - vn * n;
            float vt = t.Length();
            float mu = MathHelper.Clamp(Math.Max(a.Friccion, b.Friccion), 0f, 1f);
            if (vt > 0.0001f) impulso -= Math.Min(vt / w, mu * jn) * (t / vt);
            a.LinearVelocity -= impulso * wa;
            b.LinearVelocity += impulso * wb;
        }

        /// <summary>
        /// Penetration depth of two fixtures (negative: their gap) and the normal from fa to fb.
        /// </summary>
        private static float Profundidad(Fixture fa, Fixture fb, out Vector2 n)
        {
            Vector2 d = fb.Body.Position - fa.Body.Position;
            if (fa.EsCirculo && fb.EsCirculo)
            {
                float len = d.Length();
                n = len > 0.0001f ? d / len : Vector2.UnitY;
                return fa.Radio + fb.Radio - len;
            }
            if (fb.EsCirculo) return CajaCirculo(fa, d, fb.Radio, out n);
            if (fa.EsCirculo)
            {
                float p = CajaCirculo(fb, -d, fa.Radio, out n);
                n = -n;
                return p;
            }
            // Two boxes: separating axes of both.
            float mejor = float.MaxValue;
            n = Vector2.UnitY;
            for (int k = 0; k < 4; k++)
            {
                Fixture f = k < 2 ? fa : fb;
                float cos = (float)Math.Cos(f.Body.Rotation), sin = (float)Math.Sin(f.Body.Rotation);
                Vector2 eje = k % 2 == 0 ? new Vector2(cos, sin) : new Vector2(-sin, cos);
                float dist = Vector2.Dot(d, eje);
                float solape = fa.Proyeccion(eje) + fb.Proyeccion(eje) - Math.Abs(dist);
                if (solape < mejor)
                {
                    mejor = solape;
                    n = dist >= 0 ? eje : -eje;
                }
            }
            return mejor;
        }

        /// <summary>Box against a circle whose centre is at d from the box centre; normal from box to circle.</summary>
        private static float CajaCirculo(Fixture caja, Vector2 d, float r, out Vector2 n)
        {
            float cos = (float)Math.Cos(caja.Body.Rotation), sin = (float)Math.Sin(caja.Body.Rotation);
            Vector2 h = caja.MitadTamano;
            Vector2 p = new Vector2(d.X * cos + d.Y * sin, -d.X * sin + d.Y * cos);
            Vector2 q = Vector2.Clamp(p, -h, h);
            Vector2 nl;
            float prof;
            if (q == p)
            {
                float dx = h.X - Math.Abs(p.X), dy = h.Y - Math.Abs(p.Y);
                if (dx < dy) { nl = new Vector2(p.X >= 0 ? 1 : -1, 0); prof = dx + r; }
                else { nl = new Vector2(0, p.Y >= 0 ? 1 : -1); prof = dy + r; }
            }
            else
            {
                Vector2 e = p - q;
                float len = e.Length();
                nl = e / len;
                prof = r - len;
            }
            n = new Vector2(nl.X * cos - nl.Y * sin, nl.X * sin + nl.Y * cos);
            return prof;
        }
    }

    /// <summary>
    /// A rigid body with the author's own game fields.
    /// </summary>
    public class Body
    {
        public BodyType BodyType;
        public Vector2 Position;
        public float Rotation;
        public Vector2 LinearVelocity;
        public float AngularVelocity;
        public float AngularDamping;
        public bool SleepingAllowed = true;
        public bool Enabled = true;
        public List<Fixture> FixtureList = new List<Fixture>();

        private float mass = 1f;
        /// <summary>Mass; fixtures set it from their area, and callers may override it.</summary>
        public float Mass { get { return this.mass; } set { this.mass = value > 0 ? value : 1f; } }

        // The author's fields.
        public bool EsPlataforma, EsPersonaje, EsTecho, EsPared, EsPlataformaMovil, EsParticula;
        public bool EsBloqueMovilCuadrado, EsBloqueMovilRedondo;
        /// <summary>Friction of the surface, 0..1.</summary>
        public float Friccion;
        /// <summary>Size the body was built with.</summary>
        public Vector2 scale;
        public string mainName;
        /// <summary>The plane that owns this body.</summary>
        public cPlano3DPhy data;

        /// <summary>Creates a body and adds it to the world (when there is one).</summary>
        public Body(World world, BodyType bodyType, Vector2 position)
        {
            this.BodyType = bodyType;
            this.Position = position;
            if (world != null) world.BodyList.Add(this);
        }
    }

    /// <summary>
    /// The shape of a body (a box or a circle) and its collision handlers.
    /// </summary>
    public class Fixture
    {
        private static int SIGUIENTE_ID;
        internal int Id;
        internal bool EsCirculo;
        internal Vector2 MitadTamano;
        internal float Radio;

        public Body Body { get; private set; }
        public CollisionEventHandler OnCollision;
        public SeparationEventHandler OnSeparation;

        /// <summary>
        /// A box of the given size, or a circle whose diameter is its height, attached to body.
        /// </summary>
        public Fixture(Body body, bool esCirculo, Vector2 tamano)
        {
            this.Id = SIGUIENTE_ID++;
            this.Body = body;
            this.EsCirculo = esCirculo;
            this.MitadTamano = 0.5f * tamano;
            this.Radio = 0.5f * tamano.Y;
            body.FixtureList.Add(this);
            body.Mass = esCirculo ? MathHelper.Pi * this.Radio * this.Radio : tamano.X * tamano.Y;
        }

        /// <summary>Half-extent of the shape projected on a unit axis.</summary>
        internal float Proyeccion(Vector2 eje)
        {
            if (this.EsCirculo) return this.Radio;
            float cos = (float)Math.Cos(this.Body.Rotation), sin = (float)Math.Sin(this.Body.Rotation);
            return this.MitadTamano.X * Math.Abs(eje.X * cos + eje.Y * sin) + this.MitadTamano.Y * Math.Abs(-eje.X * sin + eje.Y * cos);
        }

        /// <summary>Half-size of the world-aligned box around the shape.</summary>
        internal Vector2 Extension()
        {
            return new Vector2(this.Proyeccion(Vector2.UnitX), this.Proyeccion(Vector2.UnitY));
        }
    }
}
