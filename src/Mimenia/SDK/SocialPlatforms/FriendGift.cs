/*
 * Turns a snapshot of one gift node, as FBAuth writes it under gifts/<entity>, into typed fields
 * and items.
 */
namespace Mimenia.SDK.SocialPlatforms
{
    using FireBase;
    using SimpleJSON;
    using Items;

    public class FriendGift
    {
        public string Id { get; set; }
        public RequestState State { get; set; }
        public string Sender { get; set; }
        public long Date { get; set; }
        public Item[] Items { get; set; }

        /// <summary>
        /// A null snapshot leaves every field as it was. Missing children read as empty text, so a
        /// missing date makes Convert.ToInt64 throw a FormatException.
        /// </summary>
        public void Update(DataSnapshot snp)
        {
            if (snp != null)
            {
                Id = snp.Child("entity").Value.ToString();
                Sender = snp.Child("sender").Value.ToString();
                Date = System.Convert.ToInt64(snp.Child("date").Value);
                // State text "1" maps to Request and "2" to Sent; anything else, including a
                // missing state, becomes None.
                switch (snp.Child("state").Value.ToString())
                {
                    case "1":
                        State = RequestState.Request;
                        break;
                    case "2":
                        State = RequestState.Sent;
                        break;
                    default:
                        State = RequestState.None;
                        break;
                }


                if (snp.HasChild("items"))
                {
                    string items = snp.Child("items").GetRawJsonValue();
                    LoadItems(items);
                }
            }
        }

        /// <summary>
        /// Expects an array of objects with "i" and "c". For example, [{"i":3,"c":2}] gives one
        /// Item(3, 2), and missing keys default to -1 and 0.
        /// </summary>
        public void LoadItems(string pData)
        {
            JsonArray arr = JsonArray.FromJson(pData);
            Items = new Item[arr.Count];

            int index = 0;

            foreach (JsonObject itemData in arr)
            {
                Items[index] = new Item(
                    JSONHelper.Get<int>(itemData, "i", -1),
                    JSONHelper.Get<int>(itemData, "c", 0)
                );
                index++;
            }

        }
    }
}
