namespace TALVINOR.RadioFeatures.Constraints.OTARKeys
{
    using System;
    using System.Linq;
    using System.Globalization;

    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    

    /// <summary>
    /// Internal class for OTARKeys constraint
    /// </summary>
    [ConstraintSettingClass("OTARKeys", ConstraintLevel.Profile)]
    public static class OtarKeysInternal
    {
        #region --- CPS Constraint Settings ---
        
        /// <summary>
        /// OPC_OTARACTIVETEKKID ValueConvertBack
        /// </summary>
        /// <param name="self">The node this constraint is on.</param>
        /// <param name="value">The value after calling ValueConverter method</param>
        /// <returns>The value after constraint</returns>
        [HostNode("ValueConverterToSetValue", "OPC_OTARACTIVETEKKID")]
        public static string OPC_OTARACTIVETEKKID_ValueConvertBack(INode self, string value)
        {
            // Runs before a value is stored in the key ID field; a masked value, or one that is
            // too short or already used, is turned into a storable one here.
            var thisField = self.Cast<IStrField>();
            
            // Any '*' marks a masked entry, so the field falls back to its default instead of
            // storing the mask.
            if (value.Contains("*"))
            {
                return thisField.Default;
            }
            
            // Only 1 to 3 characters are padded and checked for uniqueness; an empty value and
            // values of 4 or more characters pass through unchanged and are left to the Valid
            // check.
            if (value.Length >= 1 && value.Length < 4)
            {
                // Pad with zeros to make it 4 digits
                var paddedValue = value.PadLeft(4, '0');
                // Continue to next Key ID if the current ID has been used by other record
                paddedValue = GetNextTEKID(self, paddedValue);
                // For example "5" becomes "0005", or "0006" when another record already holds
                // "0005".
                return paddedValue;
            }
            return value;
        }

        /// <summary>
        /// Get the next value if current value is not unique in the record set.
        /// </summary>
        /// <param name="self">this node</param>
        /// <param name="originalPaddedValue">the value to be checking</param>
        /// <returns>the next value not used by another record</returns>
        private static string GetNextTEKID(INode self, string originalPaddedValue)
        {
            var thisField = self.Cast<IStrField>();
            var recSet = self.RecSet;
            // A record clashes only if it holds the same value and is not this node, matched by
            // FullRelPath, so the node never counts itself as a duplicate.
            var findWhatwasReturned = recSet.Any(t => t.GetFieldNotNull<IStrField>("OPC_OTARACTIVETEKKID").Value.Equals(originalPaddedValue, StringComparison.Ordinal) && !self.FullRelPath.Equals(t.GetFieldNotNull<IStrField>("OPC_OTARACTIVETEKKID").FullRelPath, StringComparison.Ordinal));
            var paddedValue = originalPaddedValue;

            // Continue to next Key ID if the current ID has been used by other record
            while (findWhatwasReturned)
            {
                // The ID is read as hex, so "0009" steps to "000A" and not "0010".
                var iTekId = Convert.ToUInt32(paddedValue, 16) + 1;
                // The search only covers 0x01 to 0xFF, matching the Valid rule that a 4-digit ID
                // starts with "00"; past 0xFF it starts again at "0001", skipping the all-zero ID.
                if (iTekId > 0xFF)
                {
                    // we are at the end, wrap around the whole range
                    paddedValue = "0001";
                }
                else
                {
                    // convert ToString return 3 chars if iTekId is small, needs to pad '0' to 4
                    string hexValue = iTekId.ToString("X4",NumberFormatInfo.InvariantInfo);
                    // "X4" already gives at least 4 digits, so the PadLeft does not change the
                    // value here.
                    paddedValue = hexValue.PadLeft(4, '0');
                }
                
                // We wrapped around, no keid available
                if (paddedValue.Equals(originalPaddedValue, StringComparison.Ordinal))
                {
                    // The search came back to where it started, so every ID in range is taken and
                    // the field gets its default.
                    return thisField.Default;
                }
                else
                {
                    // The loop stops at the first ID no other record holds, or at the default once
                    // it has come back to the starting ID.
                    findWhatwasReturned = recSet.Any(t => t.GetFieldNotNull<IStrField>("OPC_OTARACTIVETEKKID").Value.Equals(paddedValue, StringComparison.Ordinal) && !self.FullRelPath.Equals(t.GetFieldNotNull<IStrField>("OPC_OTARACTIVETEKKID").FullRelPath, StringComparison.Ordinal));   
                }
            }
            
            // keep current return value
            return paddedValue;
        }
        
        /// <summary>
        /// Check whether this node is valid
        /// </summary>
        /// <param name="self">The node this constraint is on.</param>
        /// <returns>True if this node is valid</returns>
        [HostNode("Valid", "OPC_OTARACTIVETEKKID")]
        public static bool OPC_OTARACTIVETEKKID_Valid(INode self)
        {
            var thisField = self.Cast<IStrField>();
            // Values containing '*' and empty values skip the format checks; only the exact "****"
            // mask gets the extra check below.
            var thisFieldValueNotHaveStar = thisField.Value.Length >= 1 && !thisField.Value.Contains("*");
            if (thisFieldValueNotHaveStar)
            {
                if (!OPC_OTARACTIVETEKKID_Valid_Star(self, thisField))
                {
                    return false;
                }
            }
            else if (thisField.Value.Equals("****", StringComparison.Ordinal))
            {
                // A masked key ID is only allowed while the key is also fully masked (64 '*'), so
                // the two fields are never half hidden.
                if (!self.GetSiblingNotNull<IStrField>("OPC_OTARACTIVETEK").Value.Equals("****************************************************************", StringComparison.Ordinal))
                {
                    self.SendInvalidError((CPSErrorCodes)211900102);
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Check whether this node is valid, do not have star
        /// </summary>
        /// <param name="self">The node this constraint is on.</param>
        /// <param name="thisField">The current node</param>
        /// <returns>True if this node is valid</returns>
        private static bool OPC_OTARACTIVETEKKID_Valid_Star(INode self, IStrField thisField)
        {
            // a 4-digit id must start with "00", a 3-digit id with "0"
            if ((thisField.Value.Length == 4 && !thisField.Value.StartsWith("00", StringComparison.Ordinal)) || (thisField.Value.Length == 3 && !thisField.Value.StartsWith("0", StringComparison.Ordinal)))
            {
                self.SendInvalidError((CPSErrorCodes)211900100);
                return false;
            }
            
            // the id must not be all zeros
            if ((string.IsNullOrEmpty(thisField.Value.Replace("0", string.Empty))))
            {
                self.SendInvalidError((CPSErrorCodes)211900101);
                return false;
            }
            
            // not allowed to have duplicate KEYID
            if (self.RecSet.Any(t => t.GetFieldNotNull<IStrField>("OPC_OTARACTIVETEKKID").Value.Equals(thisField.Value, StringComparison.Ordinal) && !self.FullRelPath.Equals(t.GetFieldNotNull<IStrField>("OPC_OTARACTIVETEKKID").FullRelPath, StringComparison.Ordinal)))
            {
                self.SendInvalidError((CPSErrorCodes)700101000);
                return false;
            }            

            return true;
        }
        
        /// <summary>
        /// OPC_OTARACTIVETEK ValueConvertBack
        /// </summary>
        /// <param name="self">The node this constraint is on.</param>
        /// <param name="value">The value after calling ValueConverter method</param>
        /// <returns>The value after constraint</returns>
        [HostNode("ValueConverterToSetValue", "OPC_OTARACTIVETEK")]
        public static string OPC_OTARACTIVETEK_ValueConvertBack(INode self, string value)
        {
            var thisField = self.Cast<IStrField>();
            
            if (value.Contains("*"))
            {
                return thisField.Default;
            }
            
            // The key is 64 hex digits (32 bytes); shorter input is zero-padded on the left, for
            // example "1F" becomes 62 zeros and then "1F". Longer input is not cut down.
            if (value.Length >= 1 && value.Length < 64)
            {
                // Pad with zeros to make it 32 bytes hex
                return value.PadLeft(64, '0');
            }

            return value;
        }

        /// <summary>
        /// Gets the maximum number of child elements allowed.
        /// 32 entries.
        /// </summary>
        /// <param name="self">The node this constraint is on.</param>
        /// <returns>The maximum number of elements allowed.</returns>
        [HostNode("MaxNum", "RecSet")]
        [ReferSet("Security")]
        [ProductCPVersion(Product = ProductFamily.XTS5000, Version = "23.21.09-23.22.00")]
        [ProductCPVersion(Product = ProductFamily.XTS2500, Version = "23.21.09-23.22.00")]
        public static int OTARKeys_MaxNum(INode self)
        {
            // This cap only applies to the product and version ranges named in the attributes
            // above.
            return 32;
        }
        #endregion
    }
}
