/*
 * Normalizes and validates the OTAR active TEK ID and the TEK string field across a record set.
 * The TEK ID converter pads short hex input to four characters and, through GetNextTEKID, moves it
 * on to the next ID that no other record holds. The Valid hook checks the ID's prefix, rejects an
 * all-zero value, checks uniqueness, and pairs an all-star ID with an all-star TEK. Any input
 * containing "*" makes both converters fall back to the field's Default.
 */
using System;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.OTARKeys
{
    [ConstraintSettingClass("OTARKeys", ConstraintLevel.InternalConstraint)]
    public static class OTARKeys_Internal
    {
        #region  OPC_OTARACTIVETEKKID
        [HostNode("ValueConverterToSetValue", Rec.OTARKeys_Rec_StrField.OPC_OTARACTIVETEKKID)]
        public static string OPC_OTARACTIVETEKKID_ValueConvertBack(INode self, string value)
        {
            IStrField thisField = self as IStrField;
            // Any "*" in the typed text discards that text and restores the field default instead
            // of padding it.
            if(value.Contains("*")){
                return thisField.Default;
            }
            // Only input of 1 to 3 characters is padded and deduplicated, so "A" becomes "000A".
            // Empty input, and input of 4 or more characters, passes through unchanged for the
            // Valid hook to judge.
            if (value.Length >= 1 && value.Length < 4)
            {
                string result = value.PadLeft(4, '0');
                result = GetNextTEKID(self,result);
                return result;
            }
            return value;
        }

        /// <summary>
        /// GetNextTEKID
        /// </summary>
        private static string GetNextTEKID(INode self, string originalPaddedValue)
        {
            // Searches upward in hexadecimal from the padded value until no other record holds the
            // candidate, wrapping from past 0xFF back to 0001. If the search returns to the
            // starting value, the field default is returned.
            IStrField thisField = self as IStrField;
            IRecSet recSet = self.RecSet;
            //the TEKID already taken
            bool isexsit = recSet.Any(t => (t.GetField(Rec.OTARKeys_Rec_StrField.OPC_OTARACTIVETEKKID) as IStrField)
                                            .Value.Equals(originalPaddedValue, StringComparison.Ordinal)
                                            && !self.FullRelPath.Equals((t.GetField(Rec.OTARKeys_Rec_StrField.OPC_OTARACTIVETEKKID) as IStrField).FullRelPath, StringComparison.Ordinal));
            // The duplicate test compares strings ordinally and skips the field whose FullRelPath
            // equals self's, so a field never clashes with itself.
            string paddedValue = originalPaddedValue;
            while (isexsit)
            {
                // The current candidate is parsed as hexadecimal and then incremented, so "0009"
                // gives 10 and "00FF" gives 256.
                uint numValue = Convert.ToUInt32(paddedValue, 16) + 1;
                string strValue;
                //Considered as circulation
                if (numValue > 255)
                {
                    // Past 255 the search wraps. If "00FF" is taken, the next candidate is "0001"
                    // rather than "0100".
                    strValue = "1";
                    paddedValue = "0001";
                }
                else
                {
                    // "X4" already yields four uppercase hex digits, so 10 gives "000A".
                    strValue = numValue.ToString("X4", NumberFormatInfo.InvariantInfo);
                    paddedValue = strValue.PadLeft(4, '0');
                }

                // Landing on the starting value again ends the search with the default rather than
                // a duplicate.
                if (paddedValue.Equals(originalPaddedValue, StringComparison.Ordinal))
                {
                    return thisField.Default;
                }
                
                isexsit = recSet.Any(t => (t.GetField(Rec.OTARKeys_Rec_StrField.OPC_OTARACTIVETEKKID) as IStrField)
                                                .Value.Equals(paddedValue, StringComparison.Ordinal)
                                                && !self.FullRelPath.Equals((t.GetField(Rec.OTARKeys_Rec_StrField.OPC_OTARACTIVETEKKID) as IStrField).FullRelPath, StringComparison.Ordinal));
            } 
            
            return paddedValue;
        }

        [HostNode("Valid", Rec.OTARKeys_Rec_StrField.OPC_OTARACTIVETEKKID)]
        public static bool OPC_OTARACTIVETEKKID_Valid(INode self)
        {
            IStrField thisField = self as IStrField;
            // These checks apply only to a non-empty value without "*". An empty value is
            // accepted.
            if (thisField.Value.Length >= 1 && !thisField.Value.Contains("*"))
            {
                // A 4-character ID must start with "00" and a 3-character ID must start with "0",
                // which keeps the ID at two significant hex digits. For example, "0100" and "100"
                // both fail with ERR_211900100.
                if ((thisField.Value.Length == 4 && !thisField.Value.StartsWith("00", StringComparison.Ordinal))
                    || (thisField.Value.Length == 3 && !thisField.Value.StartsWith("0", StringComparison.Ordinal)))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_211900100);
                    return false;
                }

                // Removing every '0' leaves nothing for IDs such as "0000" or "000", so an
                // all-zero ID is rejected.
                if (string.IsNullOrEmpty(thisField.Value.Replace("0", string.Empty)))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_211900101);
                    return false;
                }
                // Uses the same duplicate rule as GetNextTEKID: another record with an identical
                // ID fails, and the field's own record is excluded by FullRelPath.
                IRecSet recSet = self.RecSet;
                bool isexsit = recSet.Any(t => (t.GetField(Rec.OTARKeys_Rec_StrField.OPC_OTARACTIVETEKKID) as IStrField)
                                                .Value.Equals(thisField.Value, StringComparison.Ordinal)
                                                && !self.FullRelPath.Equals((t.GetField(Rec.OTARKeys_Rec_StrField.OPC_OTARACTIVETEKKID) as IStrField).FullRelPath, StringComparison.Ordinal));
                if (isexsit)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_700101000);
                    return false;
                }
            }
            else if (thisField.Value.Equals("****", StringComparison.Ordinal))
            {
                // An ID of exactly "****" passes only when the sibling TEK field holds 64 "*"
                // characters. Other values containing "*" reach neither branch and pass.
                IStrField siblingField = self.GetSibling(Rec.OTARKeys_Rec_StrField.OPC_OTARACTIVETEK) as IStrField;
                if (!siblingField.Value.Equals("****************************************************************", StringComparison.Ordinal))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_211900102);
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region OPC_OTARACTIVETEK
        [HostNode("ValueConverterToSetValue", Rec.OTARKeys_Rec_StrField.OPC_OTARACTIVETEK)]
        public static string OPC_OTARACTIVETEK_ValueConvertBack(INode self, string value)
        {
            // Follows the same rule as the ID converter: "*" gives the default, and 1 to 63
            // characters are left-padded with '0' to 64, so "ABC" becomes 61 zeros followed by
            // "ABC".
            IStrField thisField = self as IStrField;
            if (value.Contains("*"))
            {
                return thisField.Default;
            }
            if (value.Length >= 1 && value.Length < 64)
            {
                return value.PadLeft(64, '0');
            }
            return value;
        }
        #endregion
    }
}
