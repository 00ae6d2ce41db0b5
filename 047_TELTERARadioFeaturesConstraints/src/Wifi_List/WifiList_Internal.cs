/*
 * Constraints for Wi-Fi list entries that tie the password to the selected encryption and check
 * SSIDs across the whole set. With encryption NONE, the password is not applicable and is reset to
 * its default. Otherwise it must be present, and its length must suit WPA/WPA2-PSK or WEP. A
 * ValidAll rule first counts every SSID value in the set, then marks each empty or repeated SSID
 * as false in the shared result map.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TELTERA.RadioFeatures.Consts;
using System;
using System.Collections.Generic;

namespace TELTERA.RadioFeatures.Constraints.Wifi_List
{
    [ConstraintSettingClass("Wifi", ConstraintLevel.Node)]
    public static class WifiList_Internal
    {
        /// <summary>
        /// The password is cleared only for NONE. Switching to another encryption keeps whatever
        /// was already entered.
        /// </summary>
        [HostNode("PassiveValueSetter", "TELTERAWiFiPassword")]
        public static void ConTELTERAClearWiFiPWD(INode self)
        {
            IListField encryptionListField = self.GetSibling("TELTERAWiFiEncryption") as IListField;
            IStrField passwordStrField = self as IStrField;

            if (encryptionListField.Value == TELTERAWiFiEncryption_Lov.ID_TELTERAWifiEncryption_Lov_NONE.Key)
            {
                passwordStrField.Value = passwordStrField.Default;
            }
        }

        [HostNode("Applicable", "TELTERAWiFiPassword")]
        public static bool ConTELTERAWiFiPasswordIsApp(INode self)
        {
            IListField encryptionListField = self.GetSibling("TELTERAWiFiEncryption") as IListField;

            return encryptionListField.Value != TELTERAWiFiEncryption_Lov.ID_TELTERAWifiEncryption_Lov_NONE.Key;
        }

        [HostNode("Valid", "TELTERAWiFiPassword")]
        public static bool ConTELTERAWiFiPasswordIsValid(INode self)
        {
            bool isValid = true;
            IListField encryptionListField = self.GetSibling("TELTERAWiFiEncryption") as IListField;
            IStrField passwordStrField = self.GetSibling("TELTERAWiFiPassword") as IStrField;
            var password = passwordStrField.Value;

            // The checks are independent, so isValid collects every failure. An empty password is
            // reported only here, because the length checks require a non-empty value.
            if (String.IsNullOrEmpty(password) && (encryptionListField.Value != TELTERAWiFiEncryption_Lov.ID_TELTERAWifiEncryption_Lov_NONE.Key))
            {
                self.SendInvalidError(CPSErrorCodes.MISSING_PASSWORD);
                isValid = false;
            }

            // WPA/WPA2-PSK passphrases must be 8 to 63 characters. A length of 7 gives
            // INVALID_CHARACTER_COUNT1, and 64 gives INVALID_CHARACTER_COUNT2.
            if (!String.IsNullOrEmpty(password) && (encryptionListField.Value == TELTERAWiFiEncryption_Lov.ID_TELTERAWifiEncryption_Lov_WPAWPA2PSK.Key))
            {
                if (password.Length < 8)
                {
                    self.SendInvalidError(CPSErrorCodes.INVALID_CHARACTER_COUNT1);
                    isValid = false;
                }
                else if (password.Length > 63)
                {
                    self.SendInvalidError(CPSErrorCodes.INVALID_CHARACTER_COUNT2);
                    isValid = false;
                }
            }

            // WEP keys must be exactly 5 or 13 characters. A length of 10 gives
            // INVALID_CHARACTER_COUNT3.
            if (!String.IsNullOrEmpty(password) && ((encryptionListField.Value == TELTERAWiFiEncryption_Lov.ID_TELTERAWifiEncryption_Lov_WEP.Key) &&
                ((password.Length != 5) && (password.Length != 13))))
            {
                self.SendInvalidError(CPSErrorCodes.INVALID_CHARACTER_COUNT3);
                isValid = false;
            }

            return isValid;
        }

        [HostNode("ValidAll", "TELTERAWiFiSSID")]
        //Duplication checking for WiFi SSIDs
        public static void ConTELTERAWiFiSSIDIsValid(IRecSet set, IDictionary<INode, bool> result)
        {
            // Counting every value first lets the second pass mark all copies, not only the later
            // ones. Example: SSIDs A, B, A give A→2, so both A nodes are set false and B's entry
            // is left as it was.
            Dictionary<string, int> ssidDictionary = new Dictionary<string, int>();
            IList<INode> ssidNode = new List<INode>();

            foreach (var node in result.Keys)
            {
                if (node is IStrField ssidSF)
                {
                    if (ssidDictionary.ContainsKey(ssidSF.Value))
                    {
                        ssidDictionary[ssidSF.Value]++;
                    }
                    else
                    {
                        ssidDictionary[ssidSF.Value] = 1;
                    }

                    ssidNode.Add(node);
                }
            }

            foreach (INode node in ssidNode)
            {
                if (node is IStrField ssidSF)
                {
                    // Empty SSIDs are reported as invalid values rather than duplicates, even when
                    // several are empty.
                    if (string.IsNullOrEmpty(ssidSF.Value))
                    {
                        node.SendInvalidError(CPSErrorCodes.INVALID_SSID_VALUE);
                        result[node] = false;
                    }
                    else if (ssidDictionary[ssidSF.Value] > 1)
                    {
                        node.SendInvalidError(CPSErrorCodes.DUPLICATED_SSID_VALUE_MSG);
                        result[node] = false;
                    }
                }
            }
        }
    }
}
