// Stand-in for XNA 4's Microsoft.Xna.Framework.GamerServices, which MonoGame does not have.
// Only the members the game and its engine call. There is no marketplace here: Guide answers
// trial (unpaid), ShowMarketplace buys nothing, and only a test's own call may change the answer.
using System;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The component XNA added to a game to run the gamer services; it has nothing to pump here.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    /// <summary>
    /// The system guide: whether it covers the game, and whether the game runs as a trial.
    /// </summary>
    public static class Guide
    {
        static bool isTrialMode = true;

        /// <summary>
        /// True while the guide overlay is shown; it is never shown on this machine.
        /// </summary>
        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Unpaid: true unless a test has set it otherwise through SimulateTrialMode.
        /// </summary>
        public static bool IsTrialMode
        {
            get { return isTrialMode; }
        }

        /// <summary>
        /// For tests only: the game's own code never calls it.
        /// </summary>
        public static bool SimulateTrialMode
        {
            set { isTrialMode = value; }
        }

        /// <summary>
        /// Opens the marketplace offer; with no marketplace here nothing is bought.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }
    }
}
