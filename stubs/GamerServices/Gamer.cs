// Stands in for XNA 4.0's Gamer, SignedInGamer, SignedInGamerCollection and GamerPrivileges
// (Microsoft.Xna.Framework.GamerServices), which MonoGame lacks. There is no Xbox LIVE /
// profile sign-in on this platform, so no gamer is ever signed in: every player slot is empty.
namespace Microsoft.Xna.Framework.GamerServices
{
    public abstract class Gamer
    {
        private static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        internal Gamer(string gamertag)
        {
            Gamertag = gamertag;
        }

        public string Gamertag { get; }

        public static SignedInGamerCollection SignedInGamers => signedInGamers;
    }

    public sealed class SignedInGamer : Gamer
    {
        // Never called: nobody can sign in here.
        private SignedInGamer(string gamertag, bool isGuest, GamerPrivileges privileges) : base(gamertag)
        {
            IsGuest = isGuest;
            Privileges = privileges;
        }

        public bool IsGuest { get; }
        public GamerPrivileges Privileges { get; }
    }

    public sealed class SignedInGamerCollection
    {
        internal SignedInGamerCollection() { }

        // The gamer signed in on that controller; null when the slot is empty (always, here).
        public SignedInGamer this[PlayerIndex index]
        {
            get
            {
                if (index < PlayerIndex.One || index > PlayerIndex.Four)
                    throw new System.ArgumentOutOfRangeException(nameof(index));
                return null;
            }
        }
    }

    public sealed class GamerPrivileges
    {
        internal GamerPrivileges(bool allowPurchaseContent)
        {
            AllowPurchaseContent = allowPurchaseContent;
        }

        public bool AllowPurchaseContent { get; }
    }
}
