/*
 * Identifies the running platform; members count up from NONE = 0 to FAKE = 11, and BAZAAR is set
 * to 25.
 */
namespace Mimenia.SDK.Config
{
    public enum PlatformType
    {
        NONE,
        ANDROID,
        AMAZON,
        CLOUDMOO,
        SAMSUNG,
        XIAOMI,
        MAC,
        IOS,
        WIN,
        TIZEN,
        WEB,
        FAKE,

        /// <summary>
        /// The explicit 25 keeps BAZAAR's stored number fixed even if members are added above it.
        /// </summary>
        BAZAAR = 25
    }
}
