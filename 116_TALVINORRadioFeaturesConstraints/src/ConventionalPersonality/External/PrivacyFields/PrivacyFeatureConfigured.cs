/*
 * Reports whether each privacy feature counts as configured. An alias feature needs its
 * editability check from the alias attribute plus a set value in its reference field. OTAR needs a
 * mode other than DISABLED plus a set key reference. PrivacyFieldAttribute combines these answers.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External.PrivacyFields
{
    internal class PrivacyFeatureConfigured : IPrivacyFeatureConfigured
    {
        private readonly IField _selfField;
        private readonly IPrivacyAliasFieldAttribute _aliasFieldEditable;

        public PrivacyFeatureConfigured(IField selfField, IPrivacyAliasFieldAttribute aliasFieldEditable)
        {
            _selfField = selfField ?? throw new LegacyCommonException(CommonErrorCode.NullArg, nameof(selfField));
            _aliasFieldEditable = aliasFieldEditable ?? throw new LegacyCommonException(CommonErrorCode.NullArg, nameof(aliasFieldEditable));
        }

        public bool PrivacyAliasConfigured()
        {
            // The && short-circuits, so the reference field is read only when the alias is
            // editable.
            return _aliasFieldEditable.PrivacyAliasEditable() && _selfField.IsRefFieldSetValue("CP_ENHCPRVCYIT");
        }

        public bool SymmetricAliasConfigured()
        {
            return _aliasFieldEditable.SymmetricAliasEditable() && _selfField.IsRefFieldSetValue("CP_AESPRVCYIT");
        }

        public bool OtarConfigured()
        {
            // Unlike the alias checks, OTAR does not depend on any editability rule.
            return _selfField.ListFieldNotEquals("CP_OTARMODE", CP_OTARMODE_Lov.DISABLED.Key)
                && _selfField.IsRefFieldSetValue("CP_OTARCKR_GUI");
        }
    }
}
