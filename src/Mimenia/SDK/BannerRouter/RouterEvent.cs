/*
 * Lists banner router event kinds as byte values, with NONE as the zero default.
 */
using UnityEngine;

namespace Mimenia.SDK.BannerRouter
{
    public enum RouterEvent : byte
    {
        NONE,

        FIRST,
        LOGIN,
        SHOWB,
        CLICK,

        SEX,

        BDATE,
        BUY,
        LEVEL,

        REMOTECONFIG
    }
}
