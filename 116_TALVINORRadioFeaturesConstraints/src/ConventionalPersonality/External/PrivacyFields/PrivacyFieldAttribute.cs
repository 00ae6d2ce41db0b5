/*
 * Computes whether the privacy-related fields of a conventional personality may be edited: the
 * vertex-compatible toggle, the privacy setting, fixed key decryption, and ignoring clear
 * voice/packet data. It draws on three sources: the security settings (injected or built on the
 * same field), the enabled privacy modes, and the configured-feature answers from
 * PrivacyFeatureConfigured. Capacity Max channels take a separate path for the privacy setting
 * that needs only the security check.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Assist;
using TALVINOR.RadioFeatures.Constraints.Security.Assist;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External.PrivacyFields
{
    internal class PrivacyFieldAttribute : IPrivacyFieldAttribute
    {
        private readonly IField _selfField;
        private readonly IConventionalPersonalityExternalFields _externalFields;
        private readonly IPrivacyFeatureConfigured _featureConfigured;
        private readonly ISecurityFields _securityFields;

        public PrivacyFieldAttribute(IField selfField,
            IConventionalPersonalityExternalFields externalFields,
            IPrivacyFeatureConfigured featureConfigured,
            ISecurityFields securityFields = null)
        {
            _selfField = selfField ?? throw new LegacyCommonException(CommonErrorCode.NullArg, nameof(selfField));
            _externalFields = externalFields ?? throw new LegacyCommonException(CommonErrorCode.NullArg,nameof(externalFields));
            _featureConfigured = featureConfigured ?? throw new LegacyCommonException(CommonErrorCode.NullArg,nameof(featureConfigured));
            _securityFields = securityFields ?? new SecurityFields(selfField);
        }

        public bool UseVertexCompatiblePrivacyEditable()
        {
            // Editable exactly when the security check with false, true, false is false.
            // SymmetricAliasEditable uses the same condition.
            return !_securityFields.SecurityPrivacyConfigured(false, true, false);
        }

        public bool PrivacyEditable()
        {
            // The channel type alone picks which rule applies.
            if (_selfField.IsInCapmaxChannel())
            {
                return PrivacyEditable_CapMax();
            }
            else
            {
                return PrivacyEditable_General();
            }
        }

        internal bool PrivacyEditable_General()
        {
            // The general rule needs the security check with aes set, plus basic, enhanced or
            // vertex-compatible mode enabled. The Capacity Max rule below drops the mode test, so
            // such a channel stays editable even with no privacy mode enabled.
            return _securityFields.SecurityPrivacyConfigured(basic: false, aes: true)
                && _externalFields.PrivacyModeEnabled(PrivacyModes.BasicPrivacy | PrivacyModes.EnhancedPrivacy | PrivacyModes.VertexCompatiblePrivacy);
        }

        internal bool PrivacyEditable_CapMax()
        {
            return _securityFields.SecurityPrivacyConfigured(basic: false);
        }

        public bool FixedPrivacyKeyDecryptionEditable()
        {
            // Three conditions must all hold: vertex-compatible mode is off, fixed key decryption
            // is not already set in security, and at least one feature is configured. For example,
            // vertex off, flag false and only OTAR configured gives true.
            return !_externalFields.PrivacyModeEnabled(PrivacyModes.VertexCompatiblePrivacy)
                && !_securityFields.IsFixedPrivacyKeyDecryption
                && (_featureConfigured.PrivacyAliasConfigured() || _featureConfigured.SymmetricAliasConfigured() || _featureConfigured.OtarConfigured());
        }


        public bool IgnoreRxClearVoicePacketDataEditable()
        {
            var aesPrivacyItem = _selfField.GetSiblingNotNull<IRefField>("CP_AESPRVCYIT");
            var enhPrivacyItem = _selfField.GetSiblingNotNull<IRefField>("CP_ENHCPRVCYIT");
            var otarCkr = _selfField.GetSiblingNotNull<IRefField>("CP_OTARCKR_GUI");

            var secClear = _securityFields.SecurityPrivacyConfigured(false, true, false);
            // Basic security counts only when the security check holds and CP_VOICEPRIVACYEN is
            // enabled.
            var securitybasic = secClear && _selfField.IsBoolFieldEnabled("CP_VOICEPRIVACYEN");
            // The security-level flag overrides everything else: once set, this field is never
            // editable.
            if (_securityFields.IsIgnoreRxClearVoicePacketData)
            {
                return false;
            }

            // The field is locked only when all seven routes are absent. Those routes are: basic
            // security, a configured privacy alias, a RANDOM enhanced item with voice privacy, a
            // configured symmetric alias, a RANDOM AES item, configured OTAR, and a RANDOM OTAR
            // key. Any single route makes it editable; for example, a RANDOM AES item alone is
            // enough.
            if (!securitybasic && !_featureConfigured.PrivacyAliasConfigured()
                && !(_selfField.IsBoolFieldEnabled("CP_VOICEPRIVACYEN") 
                        && CP_ENHCPRVCYIT_Lov.RANDOM.Key.EqualsOrdinal(enhPrivacyItem.Value))
                && !_featureConfigured.SymmetricAliasConfigured()
                && !CP_AESPRVCYIT_Lov.RANDOM.Key.EqualsOrdinal(aesPrivacyItem.Value)
                && !_featureConfigured.OtarConfigured()
                && !CP_OTARCKR_GUI_Lov.RANDOM.Key.EqualsOrdinal(otarCkr.Value)
                )
            {
                return false;
            }
            return true;
        }
    }
}
