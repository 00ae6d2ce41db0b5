/*
 * Gives one node a view of the first top-level Security record: its privacy type, two flags and
 * whether it holds RAS keys. The record and its privacy type field are fetched on first use and
 * cached in private fields, so later reads reuse them. SecurityPrivacyConfigured lets the caller
 * choose which privacy values count as configured.
 */
using System.Linq;
using BL.Core.Interface;

namespace TALVINOR.RadioFeatures.Constraints.Security.Assist
{
    using CP = Consts.ConstFieldName;

    internal class SecurityFields : ISecurityFields
    {

        private readonly INode _self;

        private IRecord? _security;

        private IListField? _privacyType;

        /// <summary>
        /// ??= stores only non-null results, so a missing record is looked up again on each access.
        /// </summary>
        private IRecord? Security
        {
            get { return _security ??= _self.GetFirstRecordOfTopLevel(ConstraintSettingNames.Security); }
        }

        private IListField? PrivacyType
        {
            get { return _privacyType ??= Security.GetField<IListField>(CP.PrivacyType); }
        }

        public bool IsFixedPrivacyKeyDecryption => (Security.GetChild(CP.RC_FIXEDPRIVACYKEYDECRYPTIONENABLE) as IBoolField).IsBoolFieldEnabled();

        public bool IsIgnoreRxClearVoicePacketData => (Security.GetChild(CP.RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE) as IBoolField).IsBoolFieldEnabled();

        public SecurityFields(INode self)
        {
            _self = self ?? throw new Pritatro.Common.LegacyCustomException.LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ParameterNull, nameof(self));
        }

        /// <summary>
        /// Each flag selects a privacy value that counts as configured; the defaults accept basic
        /// and enhanced but not none. Example: with privacy NONE, the result is true only when none
        /// is passed as true.
        /// </summary>
        public bool SecurityPrivacyConfigured(bool none = false, bool basic = true, bool aes = true)
        {
            // An absent or not-applicable privacy field gives false, whatever the flags.
            if (PrivacyType == null || !PrivacyType.IsListFieldApplicable())
                return false;

            var privacyValue = PrivacyType.Value;

            if (none & Consts.RC_PRVCYSVCTP_Lov.NONE.Key.EqualsOrdinal(privacyValue))
                return true;

            if (basic & Consts.RC_PRVCYSVCTP_Lov.BASICPRVCY.Key.EqualsOrdinal(privacyValue))
                return true;

            if (aes & Consts.RC_PRVCYSVCTP_Lov.ENHPRVCY.Key.EqualsOrdinal(privacyValue))
                return true;

            return false;
        }

        /// <summary>
        /// False when the RAS keys child is missing or not a record set, or when the set is empty.
        /// </summary>
        public bool HasRasKey()
        {
            var rasKeysSet = Security.GetChild(CP.RasKeysSet) as IRecSet;
            return rasKeysSet != null && rasKeysSet.Any();
        }
    }
}
