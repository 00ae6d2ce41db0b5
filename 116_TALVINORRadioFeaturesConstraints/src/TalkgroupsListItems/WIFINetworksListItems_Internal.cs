/*
 * Validates and prechecks WiFi network entries: the SSID length in UTF-8 bytes, and password rules
 * that depend on the sibling security type field. Checks run at two points. PreCheck4SetValue
 * methods accept or reject a value before it is set and post a volatile error message. Valid
 * methods judge the stored value and report through SendInvalidError. Password editability and
 * validity both read the WIFILISTDLL_SECURITYTYPE sibling, so an OPEN network has a locked
 * password field and no password is required.
 */
using System;
using Pritatro.Common.CustomException;
using BL.Core.Interface ;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.TalkgroupsListItems
{
    /// <summary>
    /// Constraint Class Referred as WIFINetworksListItems, Class has validation and input checks for SSID and password
    /// </summary>
    [ConstraintSettingClass("WIFINetworksListItems", ConstraintLevel.Internal)]
    public static class WIFINetworksListItems_Internal
    {
        /// <summary>
        /// Check Length of Content 
        /// </summary>
        [HostNode("Valid", "WIFILISTDLL_SSID")]
        public static bool WifiSSID_Valid(INode self)
        {
            IStrField field = (self as IStrField);
            // Length is counted in UTF-8 bytes, not characters, so "café" counts as 5 against
            // MaxLength.
            int charLen = System.Text.Encoding.UTF8.GetByteCount(field.Value);
            if (charLen > field.MaxLength)
            {
                self.SendInvalidError(CPSErrorCodes.ERROR_AUTH_WIFI_VAL);
                return false;
            }

            return true;
        }

        #region Password

        [HostNode("Editable", "WIFILISTDLL_PASSWORD")]
        public static bool Password_Editable(INode self)
        {
            IListField signLevelListFiled = self.GetSibling("WIFILISTDLL_SECURITYTYPE") as IListField;
            if (signLevelListFiled != null)
            {
                // If no security type sibling is found, the password stays editable; only the OPEN
                // key locks it.
                if (signLevelListFiled.Value == WIFILISTDLL_SECURITYTYPE_Lov.OPEN.Key)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return true;
        }

        [HostNode("Valid", "WIFILISTDLL_PASSWORD")]
        public static bool Password_Valid(INode self)
        {

            IListField signLevelListFiled = self.GetSibling("WIFILISTDLL_SECURITYTYPE") as IListField;
            if (signLevelListFiled != null)
            {
                // A missing sibling skips the check. Otherwise a null or empty password fails for
                // any type other than OPEN.
                if (signLevelListFiled.Value != WIFILISTDLL_SECURITYTYPE_Lov.OPEN.Key && string.IsNullOrEmpty((self as IStrField).Value))
                {
                    self.SendInvalidError(CPSErrorCodes.ERROR_AUTH_WIFI_PASSWORD);
                    return false;
                }
            }
            return true;
        }


        [HostNode("PreCheck4SetValue", "WIFILISTDLL_PASSWORD")]
        public static bool Password_Precheck(INode self, string value)
        {
            IListField securityTypeListField = self.GetSibling("WIFILISTDLL_SECURITYTYPE") as IListField;
            string newValue = value;

            // Types other than WEP and WPA_PSK fall through to the end and accept any value.
            if (securityTypeListField.Value == WIFILISTDLL_SECURITYTYPE_Lov.WEP.Key)
            {
                // IsNullOrWhiteSpace also covers null and empty, so a blank or all-space value is
                // rejected with the length error.
                if (!String.IsNullOrEmpty(newValue) && !String.IsNullOrWhiteSpace(newValue))
                {
                    // Lengths 10 or 26 must be all hex digits: "0123456789" passes, while
                    // "012345678G" posts the hex error. Lengths 5 or 13 accept any characters.
                    if (newValue.Length == 10 || newValue.Length == 26)
                    {
                        if (!IsASCIIHexString(newValue))
                        {
                            self.PostVolatileMessage(MessageLevel.ERROR, CPSErrorCodes.ERROR_AUTH_WIFI_KEY_MUST_HEX);
                            return false;
                        }
                        return true;
                    }
                    else if (newValue.Length == 5 || newValue.Length == 13)
                    {
                        return true;
                    }
                    else
                    {
                        self.PostVolatileMessage(MessageLevel.ERROR, CPSErrorCodes.ERROR_AUTH_WIFI_KEY_LENGTH);
                        return false;
                    }
                }
                else
                {
                    self.PostVolatileMessage(MessageLevel.ERROR, CPSErrorCodes.ERROR_AUTH_WIFI_KEY_LENGTH);
                    return false;
                }
            }
            else if (securityTypeListField.Value == WIFILISTDLL_SECURITYTYPE_Lov.WPA_PSK.Key)
            {
                if (!String.IsNullOrEmpty(newValue) && !String.IsNullOrWhiteSpace(newValue))
                {
                    // A 64-character value must be hex, and a value shorter than 8 is rejected.
                    // Any other length of 8 or more, such as 8 through 63, is accepted without a
                    // character check.
                    if (newValue.Length == 64)
                    {
                        if (!IsASCIIHexString(newValue))
                        {
                            self.PostVolatileMessage(MessageLevel.ERROR, CPSErrorCodes.ERROR_AUTH_WIFI_PSK_INVALID_INPUT);
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else if (newValue.Length < 8)
                    {
                        self.PostVolatileMessage(MessageLevel.ERROR, CPSErrorCodes.ERROR_AUTH_WIFI_PSK_LENGTH);
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    self.PostVolatileMessage(MessageLevel.ERROR, CPSErrorCodes.ERROR_AUTH_WIFI_PSK_LENGTH);
                    return false;
                }
            }
            return true;
        }

        private static bool IsASCIIHexString(string stringToCheck)
        {
            // An empty string returns true because the loop never runs; the callers here only pass
            // strings of length 10, 26 or 64.
            foreach (char c in stringToCheck)
            {
                if (!System.Char.IsDigit(c)
                   && !(c >= 'A' && c <= 'F')
                   && !(c >= 'a' && c <= 'f'))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        [HostNode("PreCheck4SetValue", "WIFILISTDLL_SSID")]
        public static bool NetworkSSID_PreCheck(INode self, string value)
        {
            // Rejects values over 32 UTF-8 bytes without posting a message. For example, 12
            // three-byte characters make 36 bytes and fail, while 32 ASCII characters pass.
            if (System.Text.Encoding.UTF8.GetByteCount(value) > 32)
            {
                return false;
            }

            return true;
        }
    }
}
