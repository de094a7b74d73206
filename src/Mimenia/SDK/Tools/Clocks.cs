using System;

namespace Mimenia.SDK.Tools
{
    public static class Clocks
    {
        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static long UnixTime
        {
            get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        }

        /// <summary>
        /// The game's clock, in Unix seconds.
        /// </summary>
        public static long time
        {
            get { return UnixTime; }
        }
    }
}
