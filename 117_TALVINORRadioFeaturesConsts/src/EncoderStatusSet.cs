/*
 * Holds a single string constant, OnlyUseDecoderStatusList, in a static class.
 */
using System;

namespace TALVINOR.RadioFeatures.Consts;

[Serializable()]
public static class EncoderStatusSet
{
    public const string OnlyUseDecoderStatusList = "RC_SINGLESTATUSLIST";
}
