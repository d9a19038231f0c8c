// Stand-in for XNA's gamer services (the console's sign-in and marketplace service), which
// MonoGame does not have and which is not rebuilt here. Only what the game calls is present.
// It answers unpaid: the game stays in trial mode, nobody is signed in, and the guide only
// reports that no service is here.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class GamerServicesDispatcher
    {
        public static void Update() { }
    }

    public static class Guide
    {
        static bool isTrialMode = true;

        public static bool IsTrialMode { get { return isTrialMode; } }

        /// <summary>Only a test's own call switches the stand-in to the full game.</summary>
        internal static void SetTrialModeForTest(bool trialMode)
        {
            isTrialMode = trialMode;
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("No marketplace service is here: the game stays in trial mode.");
        }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Console.WriteLine("No sign-in service is here: nobody can sign in.");
        }
    }

    public class SignedInGamer
    {
        public bool IsGuest { get; }
        public bool IsSignedInToLive { get; }
    }

    public class SignedInGamerCollection
    {
        public SignedInGamer this[PlayerIndex index] { get { return null; } }
    }

    public static class Gamer
    {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
    }
}
