// Stand-in for the Firebase SDK's push messaging: the host hands the token, as the push service would.
using System;
using Mimenia.SDK.FireBase;

namespace Firebase.Messaging
{
    public static class FirebaseMessaging
    {
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;

        /// <summary>Stand-in only: delivers a push token to the listeners.</summary>
        public static void ReceiveToken(string token)
        {
            if (TokenReceived != null)
            {
                TokenReceived(null, new TokenReceivedEventArgs { Token = token });
            }
        }
    }
}
