namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Assist
{
    using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External.PrivacyFields;

    /// <summary>
    /// Reads of a channel's own fields that several ConventionalPersonality constraints share.
    /// </summary>
    internal interface IConventionalPersonalityFields
    {
        bool PLForDataEditable();

        bool ValidateChannelTypeInZone(string value, string zoneType);
    }

    /// <summary>
    /// Reads of the radio's options that the channel's constraints depend on.
    /// </summary>
    internal interface IConventionalPersonalityExternalFields
    {
        bool PrivacyModeEnabled(PrivacyModes privacyMode);
    }
}
