/*
 * Answers whether at least one requested privacy mode is switched on. Each flag in the mask is
 * paired with its own switch: the vertex-compatible mode is read from a boolean field on the node,
 * and the other modes are read from virtual options. The virtual options are either injected or
 * built on the same node.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External.PrivacyFields;
using TALVINOR.RadioFeatures.Constraints.VirtualOptions.Assist;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Assist
{
    internal class ConventionalPersonalityExternalFields : IConventionalPersonalityExternalFields
    {
        private readonly INode _self;
        private readonly IVirtualOptionsFields _virtualOptionsFields;

        public ConventionalPersonalityExternalFields(INode self, IVirtualOptionsFields virtualOptionsFields = null)
        {
            _self = self ?? throw new LegacyCommonException(CommonErrorCode.NullArg, nameof(self));
            // Without an injected provider, the virtual options are read from the same node this
            // object checks.
            _virtualOptionsFields = virtualOptionsFields ?? new VirtualOptionsFields(self);
        }

        public bool PrivacyModeEnabled(PrivacyModes privacyMode)
        {
            // A zero or negative mask asks for no mode, so the result is false without reading any
            // option.
            if (0 >= privacyMode)
            {
                return false;
            }

            // Because of &&, an option is read only when its flag is in the mask. For example,
            // with the mask EnhancedPrivacy | Symmetric and only symmetric enabled,
            // enhancedPrivacy is false, symmetricPrivacy is true, and the method returns true.
            var basicPrivacy = privacyMode.HasFlag(PrivacyModes.BasicPrivacy) && _virtualOptionsFields.BasicPrivacyEnabled;
            var enhancedPrivacy = privacyMode.HasFlag(PrivacyModes.EnhancedPrivacy) && _virtualOptionsFields.EnhancedPrivacyEnabled;
            var symmetricPrivacy = privacyMode.HasFlag(PrivacyModes.Symmetric) && _virtualOptionsFields.SymmetricEnabled;
            var vertexCompatiblePrivacy = privacyMode.HasFlag(PrivacyModes.VertexCompatiblePrivacy) && VertexCompatiblePrivacyEnabled();
            var otar = privacyMode.HasFlag(PrivacyModes.Otar) && _virtualOptionsFields.OtarEnabled;

            return basicPrivacy || enhancedPrivacy || symmetricPrivacy || vertexCompatiblePrivacy || otar;
        }

        private bool VertexCompatiblePrivacyEnabled()
        {
            return _self.IsBoolFieldEnabled("CP_VERTEXPRIVACYENABLE");
        }
    }
}
