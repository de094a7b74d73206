// Stand-in for the Firebase SDK's database entry point: the root is the game's own DatabaseReference.
using Mimenia.SDK.FireBase;

namespace Firebase.Database
{
    public class FirebaseDatabase
    {
        public static FirebaseDatabase DefaultInstance { get; } = new FirebaseDatabase();

        public DatabaseReference RootReference
        {
            get { return DatabaseReference.instance; }
        }
    }
}
