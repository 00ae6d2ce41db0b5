namespace TALVINOR.RadioFeatures.Utility
{
    using Pritatro.Common.LegacyCustomException;
    using System;
    using System.Collections.Generic;
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// Language pack list values; LanguagePacRelatedUtil forwards to the current one.
    /// </summary>
    public interface ILanguagePacRelatedUtility
    {
        string GetGuiValue(string cpValue);
        string GetCpValue(string guiValue);
    }
}
