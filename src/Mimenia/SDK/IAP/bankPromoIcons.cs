
namespace Mimenia.SDK.IAP {
    /// <summary>
    /// Types of icons to add to the bank item 
    /// </summary>
	public enum bankPromoIcons : byte
    {
        /// <summary>
        /// NONE is 0, the default for an unset byte field.
        /// </summary>
        NONE,

        BEST,
        HOT,
        HIT,
        NEW,
    }
}
