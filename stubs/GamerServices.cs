// Stand-in for XNA's gamer services (trial mode and the marketplace), which MonoGame lacks. It is
// a billing service, so it is not rebuilt: the game always answers unpaid, and the marketplace only
// says that its offer was shown. It never completes a purchase.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }

    public static class Guide
    {
        // Internal: only the tests' own call may set it false.
        public static bool IsTrialMode { get; internal set; } = true;

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("marketplace: purchase offer shown to player " + player + ", no purchase made");
        }
    }
}
