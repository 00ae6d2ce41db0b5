/*
 * Internal rules for the security settings: editability of privacy-related fields driven by the
 * privacy type, and handling of the OTAR UKEK value and its ID. A UKEK entry is converted on
 * write, so an entry with an asterisk becomes the field default and a shorter entry is zero-padded
 * to 64 characters. It is then validated against the active TEK values in the OTAR key set. The
 * UKEK ID is reset to its default whenever the UKEK holds no asterisk, and its ASCII validation
 * takes a different flag in the Rm and Cps program modes.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;

namespace TALVINOR.RadioFeatures.Constraints.Security
{
    using CP = Consts.ConstFieldName;
    using Constraint = BL.Core.Interface.Constraints.Security;

    [ConstraintSettingClass(ConstraintSettingNames.Security, ConstraintLevel.Internal)]
    public static class SecurityInternal
    {        
        #region Basic privacy

        /// <summary>
        /// If privacy type is in [BasicPrivacy], then return true, otherwise return false.
        /// </summary>
        [HostNode(Operations.Editable, Constraint.BasicPrivacyKey_editable_Targets)]
        public static bool BasicPrivacyKey_editable(INode self)
        {
            // Only the basic privacy type makes the key editable; none, enhanced and any unlisted
            // value leave it false.
            var editable = false;
            var privacyType = self.GetSiblingNotNull<IListField>(CP.PrivacyType);

            if (privacyType.Value == Consts.RC_PRVCYSVCTP_Lov.NONE.Key)
            {
                editable = false;
            }
            else if (privacyType.Value == Consts.RC_PRVCYSVCTP_Lov.BASICPRVCY.Key)
            {
                editable = true;
            }
            else if (privacyType.Value == Consts.RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                editable = false;
            }
            return editable;
        }

        /// <summary>
        /// If RC_OTARUKEK value doesn't contain '*', then set self value to default.
        /// </summary>
        [HostNode(Operations.PassiveValueSetter, Constraint.RC_OTARUKEKID_PassiveValueSetter_Targets)]
        public static void RC_OTARUKEKID_PassiveValueSetter(INode self)
        {
            // Any asterisk in the sibling UKEK keeps the ID as entered; otherwise the ID is
            // overwritten with its field default.
            if (!self.GetSiblingNotNull<IStrField>(CP.RC_OTARUKEK).Value.Contains("*"))
            {
                self.Cast<IStrField>().Value = self.Cast<IStrField>().Default;
            }
        }

        [HostNode(Operations.Valid, Constraint.RC_OTARUKEKID_Valid_Rm_Targets, BL.Core.Interface.Enums.ProgramModes.Rm)]
        public static bool RC_OTARUKEKID_Valid_Rm(INode self)
        {
            // Both program modes share ValidateAsciiField and differ only in its bool argument,
            // which is true here for Rm.
            return Utility.FieldValueRelatedUtil.ValidateAsciiField(self,true);
        }
        [HostNode(Operations.Valid, Constraint.RC_OTARUKEKID_Valid_Cps_Targets, BL.Core.Interface.Enums.ProgramModes.Cps)]
        public static bool RC_OTARUKEKID_Valid_Cps(INode self)
        {
            // The Cps mode passes false to the same check.
            return Utility.FieldValueRelatedUtil.ValidateAsciiField(self, false);
        }
        [HostNode(Operations.ValueConverterToSetValue, Constraint.RC_OTARUKEK_ValueConvert_Targets)]
        public static string? RC_OTARUKEK_ValueConvertBack(INode self, string value)
        {
            var valueSet = self.Cast<IStrField>();
            // Any asterisk in the entry makes the whole value revert to the field default.
            if (value.Contains("*"))
            {
                return valueSet.Default;
            }
            // Example: "1A" (length 2) becomes 62 zeros followed by 1A. An empty string, or one of
            // 64 or more characters, is returned unchanged.
            if (value.Length >= 1 && value.Length < 64)
            {
                return value.PadLeft(64, '0');
            }
            else 
            {
                return value;
            }
            
        }

        [HostNode(Operations.Valid, Constraint.RC_OTARUKEK_Valid_Targets)]
        public static bool RC_OTARUKEK_Valid(INode self)
        {
            var valueSet = self.Cast<IStrField>();
            // An empty or null UKEK passes. The all-asterisk value fails when some OTAR key has an
            // active TEK that is not all asterisks; any other value fails when no OTAR key has
            // such a TEK.
            if (!string.IsNullOrEmpty(valueSet.Value))
            {
                var otarKeysSet = valueSet.GetRecSetFromSelf(CP.OTARKeysSet);
                if (valueSet.Value.Equals("****************************************************************", StringComparison.Ordinal))
                {
                    // Example: with one OTAR key whose active TEK is all asterisks, the
                    // all-asterisk UKEK passes, and a typed UKEK fails with UKEK_Default_to_set.
                    if (RC_OTARUKEK_Valid_SearchInvalid(otarKeysSet))
                    {
                        self.SendInvalidError(CPSErrorCodes.UKEK_OTAR_only);
                        return false;
                    }
                }
                else
                {
                    if (!RC_OTARUKEK_Valid_SearchValid(otarKeysSet))
                    {
                        self.SendInvalidError(CPSErrorCodes.UKEK_Default_to_set);
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Returns true at the first record whose active TEK differs from the all-asterisk string;
        /// an empty set gives false.
        /// </summary>
        static bool RC_OTARUKEK_Valid_SearchInvalid(IRecSet? teks)
        {
            var valid = false;
            foreach (var teksRecord in teks!)
            {
                var otarActivateTekField = teksRecord.GetFieldNotNull<IStrField>(CP.OTAR_OTARActiveTEK);
                if (!otarActivateTekField.Value.Equals("****************************************************************", StringComparison.Ordinal))
                {
                    valid = true;
                    break;
                }
            }
            return valid;
        }
        /// <summary>
        /// The same search as above, guarded for a null set, which gives false, as an empty set
        /// does.
        /// </summary>
        static bool RC_OTARUKEK_Valid_SearchValid(IRecSet? teks)
        {
            var valid = false;
            if (teks is not null )
            {
                foreach (var teksRecord in teks)
                {
                    var otarActivateTekField = teksRecord.GetFieldNotNull<IStrField>(CP.OTAR_OTARActiveTEK);
                    if (!otarActivateTekField.Value.Equals("****************************************************************", StringComparison.Ordinal))
                    {
                        valid = true;
                        break;
                    }
                }
            }

            return valid;
        }
        #endregion

        /// <summary>
        /// If the value of RC_PRVCYSVCTP is Enhanced, return true.
        /// If the value of RC_PRVCYSVCTP is None, check the AESKeys and OTARKeys of Security,
        /// If either of them has records, return true, otherwise return false.
        /// If the value of RC_PRVCYSVCTP is Basic, return true.
        /// </summary>
        [HostNode(Operations.Editable, Constraint.RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE_Editable_Targets)]
        public static bool RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE_Editable(INode self)
        {
            // The Security record of the node's own top-level set; it is read only in the NONE
            // branch.
            var security = self.GetIntraTopSetRecord(ConstraintSettingNames.Security);
            var privacyType = self.GetSiblingNotNull<IListField>(CP.PrivacyType);
            var editable = false;

            if (privacyType.Value == Consts.RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                editable = true;
            }
            else if (privacyType.Value == Consts.RC_PRVCYSVCTP_Lov.NONE.Key)
            {
                var hasAesKey = false;
                var hasOtarKey = false;
                var aesKeys = security.GetChildNotNull<IRecSet>(CP.AESKeys);
                var otarKeys = security.GetChildNotNull<IRecSet>(CP.OTARKeys);

                if (aesKeys != null && aesKeys.Any())
                {
                    hasAesKey = true;
                }

                if (otarKeys != null && otarKeys.Any())
                {
                    hasOtarKey = true;
                }

                // Example: privacy NONE with no AES keys and one OTAR key record makes the flag
                // editable.
                if (hasAesKey || hasOtarKey)
                {
                    editable = true;;
                }
                else
                {
                    editable = false;
                }
            }
            else if (privacyType.Value == Consts.RC_PRVCYSVCTP_Lov.BASICPRVCY.Key)
            {
                editable = true;
            }

            return editable;
        }


        /// <summary>
        /// Editable with enhanced privacy, or with no privacy when the Security record has at least
        /// one AES key. OTAR keys are not considered, and basic or any other value leaves it not
        /// editable.
        /// </summary>
        [HostNode(Operations.Editable, Constraint.RC_FIXEDPRIVACYKEYDECRYPTIONENABLE_Editable_Targets)]
        public static bool RC_FIXEDPRIVACYKEYDECRYPTIONENABLE_Editable(INode self)
        {
            var security = self.GetIntraTopSetRecord(ConstraintSettingNames.Security);
            var privacyType = self.GetSiblingNotNull<IListField>(CP.PrivacyType);
            var editable = false;

            if (privacyType.Value == Consts.RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                editable = true;
            }
            else if (privacyType.Value == Consts.RC_PRVCYSVCTP_Lov.NONE.Key)
            {
                var hasAesKey = false;
               
                var aesKeys = security.GetChildNotNull<IRecSet>(CP.AESKeys);

                if (aesKeys != null && aesKeys.Any())
                {
                    hasAesKey = true;
                }

                // Example: privacy NONE with an empty AES key set returns false.
                if (hasAesKey)
                {
                    editable = true; ;
                }
                else
                {
                    editable = false;
                }
            }

            return editable;
        }
    }

}
