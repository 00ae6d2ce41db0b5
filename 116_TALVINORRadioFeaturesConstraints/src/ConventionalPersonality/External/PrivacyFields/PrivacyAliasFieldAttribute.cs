/*
 * Decides whether the enhanced-privacy alias and symmetric alias fields may be edited, and
 * validates their values. It combines three inputs: the security settings, the CP_VOICEPRIVACYEN
 * switch and the enabled privacy modes. The editability methods only answer questions, while the
 * validity methods also send an error code through the field when they return false.
 * PrivacyAliasValidPrepend calls PrivacyAliasEditable, so the same three conditions govern both.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Assist;
using TALVINOR.RadioFeatures.Constraints.Security.Assist;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External.PrivacyFields
{
    internal class PrivacyAliasFieldAttribute : IPrivacyAliasFieldAttribute
    {
        private readonly IField _selfField;
        private readonly IConventionalPersonalityExternalFields _externalFields;
        private readonly ISecurityFields _securityFields;

        public PrivacyAliasFieldAttribute(IField selfField,
            IConventionalPersonalityExternalFields externalFields,
            ISecurityFields securityFields = null)
        {
            _selfField = selfField ?? throw new LegacyCommonException(CommonErrorCode.NullArg, nameof(selfField));
            _externalFields = externalFields ?? throw new LegacyCommonException(CommonErrorCode.NullArg,nameof(externalFields));
            // Without injected security fields, they are built on the same field, so every check
            // reads one node's surroundings.
            _securityFields = securityFields ?? new SecurityFields(selfField);
        }

        public bool PrivacyAliasEditable()
        {
            var secClear = _securityFields.SecurityPrivacyConfigured(basic: false);
            var voicePrivacy = _selfField.IsBoolFieldEnabled("CP_VOICEPRIVACYEN");
            var normalPrivacy = _externalFields
                .PrivacyModeEnabled(PrivacyModes.EnhancedPrivacy
                | PrivacyModes.VertexCompatiblePrivacy);

            // All three conditions must hold. For example, voice privacy on and enhanced mode
            // enabled, but the security check false, gives false.
            return secClear && voicePrivacy && normalPrivacy;
        }

        public bool SymmetricAliasEditable()
        {
            // This is editable only when the security check with arguments false, true, false
            // reports false, and either symmetric or vertex-compatible mode is enabled.
            return !_securityFields.SecurityPrivacyConfigured(false, true, false)
                && _externalFields.PrivacyModeEnabled(PrivacyModes.Symmetric | PrivacyModes.VertexCompatiblePrivacy);
        }

        public bool PrivacyAliasValidPrepend(string item)
        {
            // Only the NONE key can be rejected, and only in analog or digital conventional
            // channels where the alias is editable. Every other value passes.
            if (CP_ENHCPRVCYIT_Lov.NONE.Key.EqualsOrdinal(item))
            {
                if (_selfField.IsInChannel(ChannelTypes.AnalogConv | ChannelTypes.DigitalConv) && PrivacyAliasEditable())
                {
                    _selfField.SendInvalidError(CPSErrorCodes.ENHCPRVCYIT_NOKEY);
                    return false;
                }
            }
            return true;
        }

        public bool SymmetricAliasValid()
        {
            // The voice-privacy test comes first, so when both conditions fail, only its error
            // code is sent.
            if (_selfField.IsBoolFieldEnabled("CP_VOICEPRIVACYEN"))
            {
                _selfField.SendInvalidError(CPSErrorCodes.AESPRVCYIT_ENHCP_VOICEPRIVACYEN_ENABLED);
                return false;
            }
            if (!_externalFields.PrivacyModeEnabled(PrivacyModes.Symmetric | PrivacyModes.VertexCompatiblePrivacy))
            {
                _selfField.SendInvalidError(CPSErrorCodes.AESPRVCYIT_NOT_SUPPORTED);
                return false;
            }
            return true;
        }
    }
}
