/*
 * Provides an empty Init entry point for gifts; calling it does nothing.
 */
using UnityEngine;
using Mimenia.SDK.FireBase;

namespace Mimenia.SDK.SocialPlatforms
{
    public static class Gifts
    {
        public static void Init()
        {
        }
    }
}
