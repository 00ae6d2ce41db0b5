/*
 * Internal Security constraints that tie privacy fields to the privacy type RC_PRVCYSVCTP and to
 * the key tables. The basic privacy key and two decryption options become editable according to
 * the privacy type. When the type is NONE, they depend instead on whether the AESKeys or OTARKeys
 * sets under the Security record hold any records. The OTAR UKEK is normalised when set, its ID is
 * reset when the UKEK is unmasked, and validation compares the UKEK's masked state with the active
 * TEKs of the OTARKeys records.
 */
using BL.Core;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using System;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.Security
{
    /// <summary>
    /// Constraint setting class for Security
    /// </summary>
    [ConstraintSettingClass("Security", ConstraintLevel.Internal)]
    public static class Security_Internal
    {
        /// <summary>
        /// Determines the editable status of BasicPrivacyKey
        /// </summary>
        /// <param name="self">The current Node</param>        
        [HostNode("Editable", "PRISVC_PKEYIND")]
        public static bool BasicPrivacyKey_editable(INode self)
        {
            // Only basic privacy makes the key editable. NONE, enhanced privacy and any unlisted
            // key all leave it false.
            bool isEditable = false;
            IListField privacyTypeField = self.GetSibling("RC_PRVCYSVCTP") as IListField;
            if(privacyTypeField.Value == RC_PRVCYSVCTP_Lov.NONE.Key)
            {
                isEditable = false;
            }
            else if (privacyTypeField.Value == RC_PRVCYSVCTP_Lov.BASICPRVCY.Key)
            {
                isEditable = true;
            }
            else if (privacyTypeField.Value == RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                isEditable = false;
            }
            return isEditable;
        }
                
        /// <summary>
        /// PassiveValueSetter of RC_OTARUKEKID.
        /// </summary>
        /// <param name="self">It refers to the RC_OTARUKEKID node.</param>
        [HostNode("PassiveValueSetter", "RC_OTARUKEKID")]
        public static void RC_OTARUKEKID_PassiveValueSetter(INode self)
        {
            var sibling = self.GetSibling("RC_OTARUKEK") as IStrField;
            // Any asterisk counts as a masked value. When the UKEK has none, the ID field goes
            // back to its default.
            if (!sibling.Value.Contains("*"))
            {
                (self as IStrField).Value = (self as IStrField).Default;
            }
        }

        /// <summary>
        ///  ValueConverter of RC_OTARUKEK.
        /// </summary>
        /// <param name="self">It refers to the RC_OTARUKEK node.</param>
        /// <param name="value">Value of OTAR UKEK to set.</param>       
        [HostNode("ValueConverterToSetValue", "RC_OTARUKEK")]
        public static string RC_OTARUKEK_ValueConvertBack(INode self, string value)
        {
            var otarUkekFieldNode = self as IStrField;            
            // A masked entry is never stored as typed and is replaced by the field default.
            if (value.Contains("*"))
            {
                return otarUkekFieldNode.Default;
            }
            else if (value.Length >= 1 && value.Length < 64)
            {
                // Values of 1 to 63 characters are zero padded on the left to 64. For example,
                // "1A2B" becomes 60 zeros followed by "1A2B".
                return value.PadLeft(64, '0');
            }
            // Empty values and values of 64 or more characters are returned unchanged.
            return value;
        }

        /// <summary>
        /// Valid of RC_OTARUKEK.
        /// </summary>
        /// <param name="self">It refers to RC_OTARUKEK node.</param> 
        [HostNode("Valid", "RC_OTARUKEK")]        
        public static bool RC_OTARUKEK_Valid(INode self)
        {
            var otarUkekNode = self as IStrField;

            // An empty or null UKEK passes without any check of the OTAR keys.
            if (!String.IsNullOrEmpty(otarUkekNode.Value))
            {
                var otarRecSet = otarUkekNode.GetRecSetFromSelf("OTARKeys");
                          
                // A fully masked UKEK (64 asterisks, ordinal match) requires every OTAR key's
                // active TEK to be fully masked as well. The first TEK that is not masked raises
                // the inconsistency error.
                if (otarUkekNode.Value.Equals("****************************************************************", StringComparison.Ordinal))
                {
                    foreach (IRecord otarKeyRecord in otarRecSet)
                    {
                        var otarActiveTEKNode = otarKeyRecord.GetField("OPC_OTARACTIVETEK") as IStrField;
                        if (!otarActiveTEKNode.Value.Equals("****************************************************************", StringComparison.Ordinal))
                        {
                            self.SendInvalidError(CPSErrorCodes.IDS_PCR_INFO_FSSTARTKEYSINCONSISTENT_ID);
                            return false;
                        }
                    }
                }
                else
                {
                    // Despite its name, this flag turns true when a real (not fully masked) active
                    // TEK is found, and that result lets the UKEK pass.
                    var isInvalidValue = false;
                    if (otarRecSet != null)
                    {
                        foreach (IRecord otarKeyRecord in otarRecSet)
                        {
                            var otarActiveTEKNode = otarKeyRecord.GetField("OPC_OTARACTIVETEK") as IStrField;
                            if (!otarActiveTEKNode.Value.Equals("****************************************************************", StringComparison.Ordinal))
                            {
                                isInvalidValue = true;                                
                                break;
                            }
                        }
                    }

                    // A real UKEK with a null or empty OTARKeys set, or with only masked TEKs,
                    // gets the all-dummy error.
                    if (!isInvalidValue)
                    {
                        self.SendInvalidError(CPSErrorCodes.IDS_PCR_INFO_FSSTARTKEYSAREALLDUMMY_ID);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Editable of RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE.
        /// </summary>
        /// <param name="self">It refers to RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE node.</param>        
        [HostNode("Editable", "RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE")]
        public static bool RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE_Editable(INode self)
        {
            // The Security record is read here but is used only on the NONE branch below.
            IRecord security = self.GetIntraTopSetRecord("Security");
            var privacyTypeNode = self.GetSibling("RC_PRVCYSVCTP") as IListField;
            bool result = false;
            // Both enhanced and basic privacy make this option editable. A privacy type outside
            // the three listed keys leaves it false.
            if (privacyTypeNode.Value == RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                result = true;
            }
            else if (privacyTypeNode.Value == RC_PRVCYSVCTP_Lov.NONE.Key)
            {
                bool aesKeyTablePopulated = false;
                bool otarKeyTablePopulated = false;
                var aesKeysRecSet = security.GetChild("AESKeys") as IRecSet;
                var otarKeysRecSet = security.GetChild("OTARKeys") as IRecSet;
                // Under NONE, the option is editable while either key table holds at least one
                // record. A missing set counts as empty.
                if (aesKeysRecSet != null && aesKeysRecSet.Count() > 0)
                {
                    aesKeyTablePopulated = true;
                }

                if (otarKeysRecSet != null && otarKeysRecSet.Count() > 0)
                {
                    otarKeyTablePopulated = true;
                }

                if (aesKeyTablePopulated || otarKeyTablePopulated)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            else if (privacyTypeNode.Value == RC_PRVCYSVCTP_Lov.BASICPRVCY.Key)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Editable of RC_FIXEDPRIVACYKEYDECRYPTIONENABLE.
        /// </summary>
        /// <param name="self">It refers to RC_FIXEDPRIVACYKEYDECRYPTIONENABLE node.</param>        
        [HostNode("Editable", "RC_FIXEDPRIVACYKEYDECRYPTIONENABLE")]
        public static bool RC_FIXEDPRIVACYKEYDECRYPTIONENABLE_Editable(INode self)
        {
            IRecord security = self.GetIntraTopSetRecord("Security");
            var privacyTypeNode = self.GetSibling("RC_PRVCYSVCTP") as IListField;
            bool result = false;
            // This differs from the clear-voice option above in two ways: basic privacy leaves
            // this option not editable, and under NONE only the AESKeys table is consulted, not
            // OTARKeys.
            if (privacyTypeNode.Value == RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
            {
                result = true;                
            }
            else if (privacyTypeNode.Value == RC_PRVCYSVCTP_Lov.NONE.Key)
            {
                // If AESKeys is missing or empty, the option is not editable.
                var aesKeysRecSet = security.GetChild("AESKeys") as IRecSet;
                if (aesKeysRecSet != null && aesKeysRecSet.Count() > 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }

            return result;
        }

    }
}
