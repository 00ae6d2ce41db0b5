/*
 * Holds the field-level rules for WiFi network list items at the Internal constraint level.
 * Free-text fields are checked by UTF-8 byte length against their MaxLength, and the SSID also
 * gets a fixed byte cap before a value is set. SecurityType is the hub for most of the other
 * rules. It decides whether the network password is editable and required, whether the enterprise
 * fields and WPA2 fallback are editable, and, through a trigger, whether the root certificate
 * selection is reset. Phase2Authentication is validated against a fixed table keyed by the
 * EAPMethods sibling. Invalid results are reported through SendInvalidError with a field-specific
 * code before false is returned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.WIFINetworksListItems
{
    using TALVINOR.RadioFeatures.Consts;

    /// <summary>
    /// Same record set as WifiNetworksListItemsExternal, but at the Internal level.
    /// </summary>
    [ConstraintSettingClass(RecSet = WIFINetworksListItems.RecordSetName, Level = ConstraintLevel.Internal)]
    public static class WifiNetworksListItemsInternal
    {
        #region Field Limit Validation
        /// <summary>
        /// Valid method for wifi SSID String Length.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.Valid, Field = WIFINetworksListItems.NetworkSSID)]
        public static bool WifiSSID_Valid(INode self)
        {
            IStrField wifiSSID = self.Cast<IStrField>();
            // Counts UTF-8 bytes rather than characters. For example, with MaxLength 32, a
            // 20-character SSID made of two-byte characters counts as 40 bytes and fails.
            if (Encoding.UTF8.GetByteCount(wifiSSID.Value) > wifiSSID.MaxLength)
            {
                // The error is attached to the node before returning, so the caller gets both the
                // false result and a specific message.
                self.SendInvalidError(CPSErrorCodes.ERR_B_LENGTH_WIFI_SSID_NAME);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Valid method for wifi password String Length.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.Valid, Field = WIFINetworksListItems.EncryptedNetworkPassword)]
        public static bool EncryptedNetworkPassword_Valid(INode self)
        {
            IStrField encryptedNetworkPassword = self.Cast<IStrField>();
            // Same byte-length rule as the SSID, applied to the WPA password with its own error
            // code.
            if (Encoding.UTF8.GetByteCount(encryptedNetworkPassword.Value) > encryptedNetworkPassword.MaxLength)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_B_LENGTH_WIFI_PASSWORD_NAME);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Valid method for wifi Anonymous Identity String Length.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.Valid, Field = WIFINetworksListItems.AnonymousIdentity)]
        public static bool AnonymousIdentity_Valid(INode self)
        {
            IStrField anonymousIdentity = self.Cast<IStrField>();
            // Same byte-length pattern; only the field's MaxLength and the error code differ.
            if (Encoding.UTF8.GetByteCount(anonymousIdentity.Value) > anonymousIdentity.MaxLength)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_B_LENGTH_ANONYMOUS_IDENTITY_NAME);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Valid method for wifi Identity String Length.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.Valid, Field = WIFINetworksListItems.Identity)]
        public static bool Identity_Valid(INode self)
        {
            IStrField identity = self.Cast<IStrField>();
            // Same byte-length pattern for the enterprise Identity field.
            if (Encoding.UTF8.GetByteCount(identity.Value) > identity.MaxLength)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_B_LENGTH_IDENTITY_NAME);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Valid method for wifi IdentityPassword String Length and as per Ascii No Validation.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.Valid, Field = WIFINetworksListItems.IdentityPassword, Mode = ProgramModes.RM)]
        public static bool IdentityPassword_Valid_Rm(INode self)
        {
            // The RM and CPS variants differ only in the boolean passed to ValidateAsciiPassword;
            // the ProgramModes value on the attribute selects which one runs.
            return FieldValueRelatedUtil.ValidateAsciiPassword(self, true);
        }

        /// <summary>
        /// Valid method for wifi IdentityPassword and as per Ascii No Validation.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.Valid, Field = WIFINetworksListItems.IdentityPassword, Mode = ProgramModes.CPS)]
        public static bool IdentityPassword_Valid_Cps(INode self)
        {
            // CPS-mode counterpart of IdentityPassword_Valid_Rm, passing false instead of true.
            return FieldValueRelatedUtil.ValidateAsciiPassword(self, false);
        }

        /// <summary>
        /// Password_Editable attribute(PasswordField)
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.Editable, Field = WIFINetworksListItems.EncryptedNetworkPassword)]
        public static bool Password_Editable(INode self)
        {
            // The password is locked for OPEN, WPA_ENTERPRISE, WPA3_Enhanced_Open and
            // WPA3_Enterprise, and editable for any other type. If the SecurityType sibling is
            // missing, the password stays editable.
            IListField securityTypeListField = self.GetSibling<IListField>(WIFINetworksListItems.SecurityType);
            if(securityTypeListField != null)
            {
                if (securityTypeListField.Value == WIFILISTDLL_SECURITYTYPE_Lov.OPEN.Key ||
                securityTypeListField.Value == WIFILISTDLL_SECURITYTYPE_Lov.WPA_ENTERPRISE.Key ||
                securityTypeListField.Value == WIFILISTDLL_SECURITYTYPE_Lov.WPA3_Enhanced_Open.Key ||
                securityTypeListField.Value == WIFILISTDLL_SECURITYTYPE_Lov.WPA3_Enterprise.Key)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same four excluded types as Password_Editable. So whenever SecurityType is
        /// present, a password is required exactly when it is editable.
        /// </summary>
        [HostNode(HostNodeType.Valid, Field = WIFINetworksListItems.EncryptedNetworkPassword)]
        public static bool Password_Valid(INode self)
        {
            IListField securityTypeListField = self.GetSibling<IListField>(WIFINetworksListItems.SecurityType);
            // Reads the password back by field name through GetSibling rather than casting self.
            IStrField wpaPassword = self.GetSibling<IStrField>(WIFINetworksListItems.EncryptedNetworkPassword);

            if (securityTypeListField != null)
            {
                if (securityTypeListField.Value != WIFILISTDLL_SECURITYTYPE_Lov.OPEN.Key && 
                    securityTypeListField.Value != WIFILISTDLL_SECURITYTYPE_Lov.WPA_ENTERPRISE.Key && 
                    securityTypeListField.Value != WIFILISTDLL_SECURITYTYPE_Lov.WPA3_Enhanced_Open.Key && 
                    securityTypeListField.Value != WIFILISTDLL_SECURITYTYPE_Lov.WPA3_Enterprise.Key)
                {
                    // The null-conditional makes a missing password sibling count as empty, so it
                    // fails the same way a blank value does.
                    if (string.IsNullOrEmpty(wpaPassword?.Value))
                    {
                        self.SendInvalidError(CPSErrorCodes.ERR_WIFI_PASSWORD_NULL);
                        return false;
                    }
                }
            }
            // A missing SecurityType sibling, or one of the four excluded types, accepts any
            // password value, including an empty one.
            return true;
        }

        /// <summary>
        /// Precheck for NetworkSSID Length
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.PreCheck4SetValue, Field = WIFINetworksListItems.NetworkSSID)]
        public static bool NetworkSSID_PreCheck(INode self, string value)
        {
            // Checks the candidate value before it is stored, against a fixed 32-byte cap
            // independent of MaxLength. For example, "Café" is 5 bytes. Unlike WifiSSID_Valid, it
            // sends no error and simply returns false.
            if (Encoding.UTF8.GetByteCount(value) > 32)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Enterprise

        /// <summary>
        /// WPA Enterprise fields editable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.Editable, Field = WIFINetworksListItems.EAPMethods)]
        [HostNode(HostNodeType.Editable, Field = WIFINetworksListItems.ValidateServerCertificate)]
        [HostNode(HostNodeType.Editable, Field = WIFINetworksListItems.Phase2Authentication)]
        [HostNode(HostNodeType.Editable, Field = WIFINetworksListItems.Identity)]
        [HostNode(HostNodeType.Editable, Field = WIFINetworksListItems.IdentityPassword)]
        [HostNode(HostNodeType.Editable, Field = WIFINetworksListItems.AnonymousIdentity)]
        [HostNode(HostNodeType.Editable, Field = WIFINetworksListItems.DeviceCommonCertificateId)]
        [HostNode(HostNodeType.Editable, Field = WIFINetworksListItems.ApplyMSIWiFiCertificate)]
        [HostNode(HostNodeType.Editable, Field = WIFINetworksListItems.OKC)]
        public static bool WPA_Enterprise_Fields_Editable(INode self)
        {
            // Nine enterprise fields, including DeviceCommonCertificateId and OKC, are editable
            // only under WPA_ENTERPRISE or WPA3_Enterprise.
            IListField securityTypeListField = self.GetSibling<IListField>(WIFINetworksListItems.SecurityType);
            if (securityTypeListField != null)
            {
                if (securityTypeListField.Value == WIFILISTDLL_SECURITYTYPE_Lov.WPA_ENTERPRISE.Key ||
                    securityTypeListField.Value == WIFILISTDLL_SECURITYTYPE_Lov.WPA3_Enterprise.Key)
                {
                    return true;
                }
                return false;
            }
            // Unlike Password_Editable, a missing SecurityType sibling here locks the fields
            // instead of unlocking them.
            return false;
        }
        /// <summary>
        /// Runs when the SecurityType field of this record set changes. The record is reached
        /// through trigger, and self is not used.
        /// </summary>
        [HostNode(HostNodeType.ActiveValueSetter, CategoryName.Record)]
        [Trigger(SetName = WIFINetworksListItems.RecordSetName, FieldName = WIFINetworksListItems.SecurityType)]
        public static void SecurityType_ValueSetter(INode self, INode trigger)
        {
            var rootCertProvisionSetting = trigger.GetSibling<IRefField>(WIFINetworksListItems.DeviceCommonCertificateId);
            var securityTypeField = trigger.GetSibling<IListField>(WIFINetworksListItems.SecurityType);
            // If either sibling is missing, nothing is changed.
            if (securityTypeField != null && rootCertProvisionSetting != null)
            {
                // Switching to any non-enterprise type forces the certificate reference to NONE.
                // Moving between WPA_ENTERPRISE and WPA3_Enterprise keeps the current selection.
                if(securityTypeField.Value != WIFILISTDLL_SECURITYTYPE_Lov.WPA_ENTERPRISE.Key &&
                    securityTypeField.Value != WIFILISTDLL_SECURITYTYPE_Lov.WPA3_Enterprise.Key)
                {
                    //Set rootCertProvisionSetting to None.
                    rootCertProvisionSetting.Value = WIFILISTDLL_DEVICECOMMONCERTIFICATEID_Lov.NONE.Key;   
                }
            }
        }

        /// <summary>
        /// Validates a candidate Phase2Authentication item against the current EAPMethods choice.
        /// </summary>
        [HostNode(HostNodeType.Valid_ItemValue, Field = WIFINetworksListItems.Phase2Authentication)]
        public static bool Phase2Authentication_Valid(INode self, string value)
        {
            // The table is rebuilt on every call. TLS allows only NONE; PEAP allows TLS or
            // MSCHAPV2; TTLS allows PAP, CHAP, MSCHAP or MSCHAPV2. For example, PEAP with PAP is
            // rejected.
            Dictionary<string, List<string>> eapMethodsPairs = new Dictionary<string, List<string>>()
            {
                { WIFILISTDLL_EAPMETHODS_Lov.TLS.Key, new List<string>{ WIFILISTDLL_PHASE2AUTHENTICATION_Lov.NONE.Key } },
                { WIFILISTDLL_EAPMETHODS_Lov.PEAP.Key, new List<string>{ WIFILISTDLL_PHASE2AUTHENTICATION_Lov.TLS.Key,
                    WIFILISTDLL_PHASE2AUTHENTICATION_Lov.MSCHAPV2.Key } },
                { WIFILISTDLL_EAPMETHODS_Lov.TTLS.Key, new List<string>{ WIFILISTDLL_PHASE2AUTHENTICATION_Lov.PAP.Key,
                    WIFILISTDLL_PHASE2AUTHENTICATION_Lov.CHAP.Key, WIFILISTDLL_PHASE2AUTHENTICATION_Lov.MSCHAP.Key, WIFILISTDLL_PHASE2AUTHENTICATION_Lov.MSCHAPV2.Key } },
            };

            IListField EAPMethods = self.GetSibling<IListField>(WIFINetworksListItems.EAPMethods);
            if(EAPMethods != null)
            {
                // Keys are matched with EqualsOrdinal. An EAP method missing from the table yields
                // the default pair, whose Value is null.
                var item = eapMethodsPairs.FirstOrDefault(x => x.Key.EqualsOrdinal(EAPMethods.Value));
                // A null list means no restriction, so an unlisted EAP method accepts any value.
                // Contains uses plain string equality.
                if (item.Value != null && !item.Value.Contains(value))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_WIFIPHASE2AUTHENTICATION_INVALID);
                    return false;
                }
            }
            // Also reached when the EAPMethods sibling is absent, which accepts the value.
            return true;
        }

        /// <summary>
        /// WPA2 FALLBACK Editable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(HostNodeType.Editable, Field = WIFINetworksListItems.WPA2FALLBACK)]
        public static bool WPA2_FALLBACK_Editable(INode self)
        {
            // Unlike the other SecurityType lookups, this uses GetSiblingNotNull, so the code
            // expects the sibling to exist and does no null check.
            IListField securityTypeListField = self.GetSiblingNotNull<IListField>(WIFINetworksListItems.SecurityType);
            // WPA2 fallback is editable only for the three WPA3 types: WPA3_Enhanced_Open,
            // WPA3_SAE and WPA3_Enterprise. Every other security type locks it.
            if (securityTypeListField.Value == WIFILISTDLL_SECURITYTYPE_Lov.WPA3_Enhanced_Open.Key ||
                securityTypeListField.Value == WIFILISTDLL_SECURITYTYPE_Lov.WPA3_SAE.Key ||
                securityTypeListField.Value == WIFILISTDLL_SECURITYTYPE_Lov.WPA3_Enterprise.Key)
            {
                return true;
            }
            return false;
        }

        #endregion
    }
}
