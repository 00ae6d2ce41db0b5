/*
 * Declares what a channel's privacy constraints ask of the fields: the privacy modes, whether each
 * privacy field can be edited, whether aliases are valid, and which features are configured.
 * IPrivacyFieldsHandler hands out the editable and alias views together.
 */
namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External.PrivacyFields
{
    using System;

    /// <summary>
    /// The privacy modes a channel's privacy fields depend on; a mask of several is enabled when
    /// any of them is.
    /// </summary>
    [Flags]
    internal enum PrivacyModes
    {
        /// <summary>
        /// Each mode is its own bit (1, 2, 4, 8, 16), so modes OR together into one mask; for
        /// example, BasicPrivacy | Otar is 17.
        /// </summary>
        BasicPrivacy = 1,
        EnhancedPrivacy = 2,
        Symmetric = 4,
        VertexCompatiblePrivacy = 8,
        Otar = 16,
    }

    internal interface IPrivacyFieldAttribute
    {
        bool UseVertexCompatiblePrivacyEditable();

        bool PrivacyEditable();

        bool FixedPrivacyKeyDecryptionEditable();

        bool IgnoreRxClearVoicePacketDataEditable();
    }

    internal interface IPrivacyAliasFieldAttribute
    {
        bool PrivacyAliasEditable();

        bool SymmetricAliasEditable();

        bool PrivacyAliasValidPrepend(string item);

        bool SymmetricAliasValid();
    }

    internal interface IPrivacyFeatureConfigured
    {
        bool PrivacyAliasConfigured();

        bool SymmetricAliasConfigured();

        bool OtarConfigured();
    }

    internal interface IPrivacyFieldsHandler
    {
        IPrivacyFieldAttribute FieldAttribute { get; }

        IPrivacyAliasFieldAttribute AliasFieldAttribute { get; }
    }
}
