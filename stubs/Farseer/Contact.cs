// Stand-in for the author's variant of the Farseer Physics library (FarseerPhysics.Dynamics.Contacts):
// the contact between two fixtures that the collision handlers receive. See World.cs.
namespace FarseerPhysics.Dynamics.Contacts
{
    /// <summary>
    /// A contact between two fixtures, alive from the step they begin to touch until they separate.
    /// </summary>
    public class Contact
    {
        /// <summary>First fixture of the pair.</summary>
        public Fixture FixtureA { get; private set; }

        /// <summary>Second fixture of the pair.</summary>
        public Fixture FixtureB { get; private set; }

        /// <summary>False when a collision handler answered false: the bodies pass through.</summary>
        public bool Enabled { get; internal set; }

        /// <summary>True while the contact is enabled and its bodies touch.</summary>
        internal bool Touching;

        /// <summary>Set on each step in which the pair still overlaps.</summary>
        internal bool Visto;

        internal Contact(Fixture fixtureA, Fixture fixtureB)
        {
            this.FixtureA = fixtureA;
            this.FixtureB = fixtureB;
        }
    }
}
