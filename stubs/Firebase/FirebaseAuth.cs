// Stand-in for the Firebase SDK's sign-in: a Facebook token signs in a user whose id comes from it; no server is asked.
using System;
using System.Threading.Tasks;
using Mimenia.SDK.FireBase;

namespace Firebase.Auth
{
    public class Credential
    {
        internal readonly string accessToken;

        internal Credential(string accessToken)
        {
            this.accessToken = accessToken;
        }
    }

    public static class FacebookAuthProvider
    {
        public static Credential GetCredential(string accessToken)
        {
            return new Credential(accessToken);
        }
    }

    public class FirebaseAuth
    {
        public static FirebaseAuth DefaultInstance { get; } = new FirebaseAuth();

        public FirebaseUser CurrentUser { get; private set; }

        public event EventHandler StateChanged;

        /// <summary>Fails for an empty token; else signs the user in and raises StateChanged.</summary>
        public Task<FirebaseUser> SignInWithCredentialAsync(Credential credential)
        {
            if (string.IsNullOrEmpty(credential.accessToken))
            {
                return Task.FromException<FirebaseUser>(new ArgumentException("empty Facebook access token"));
            }
            CurrentUser = new FirebaseUser
            {
                UserId = "uid_" + credential.accessToken,
                Token = credential.accessToken,
                PhotoUrl = "https://graph.facebook.com/me/picture?access_token=" + credential.accessToken
            };
            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
            return Task.FromResult(CurrentUser);
        }
    }
}
