/*
 * Holds four string constants; three have descriptive names, while S5CLDLL_RINGTYPE is named after
 * its own value.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts;

[Serializable()]
public static class FiveToneCallsSet
{
    public const string ContactName = "S5CLDLL_5TCALLA";
    public const string Telegram = "S5CLDLL_5TTELEGRAM";
    public const string Address = "S5CLDLL_5TCALLADD";
    public const string S5CLDLL_RINGTYPE = "S5CLDLL_RINGTYPE";
}
