/*
 * Constraint callbacks for each entry of the Wi-Fi network list, found by the host through
 * HostNode attributes keyed on field id and kind (Valid, Editable, PreCheck4SetValue,
 * Valid_ItemValue, ActiveValueSetter). Length validators measure UTF-8 bytes against each field's
 * MaxLength, so a multi-byte character uses up more than one unit of the limit. The security-type
 * list field drives the rest: it decides whether the password is editable and required and whether
 * the enterprise fields are editable, and a change to it resets the certificate reference. The EAP
 * method in turn limits which phase-2 authentication values are accepted. Each Valid or
 * Valid_ItemValue check that fails sends its own CPS error code on the node before returning
 * false, while the SSID pre-check returns false without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.WIFINetworksListItems
{
    /// <summary>
    /// Internal constraint functions for the RecordSet WIFINetworksList (WiFiListRadioSettingSet.WIFILIST[] and Network.AIRNETLISTD[])
    /// </summary>
    [ConstraintSettingClassAttribute(SetName = "WIFINetworksListItems", Level = ConstraintLevel.Internal)]
    public static class WIFINetworksListItems_Internal
    {
        /// <summary>
        /// Check WIFI SSID correct or not (UTF8 string value and Length <= 32 bytes)
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(FieldName = "Valid", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_SSID")]
        public static bool WifiSSID_Valid(INode self)
        {
            var stringField = self as IStrField;
            // GetByteCount measures encoded size, not characters: an SSID of 11 three-byte
            // characters is 33 bytes and fails against a MaxLength of 32, even though it has only
            // 11 characters.
            if (Encoding.UTF8.GetByteCount(stringField.Value) > stringField.MaxLength)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidWifiSSID);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check WIFI EncryptedNetworkPassword correct or not (UTF8 string value and Length <= 64 bytes)
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(FieldName = "Valid", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_PASSWORD")]
        public static bool EncryptedNetworkPassword_Valid(INode self)
        {
            var stringField = self as IStrField;
            // Same UTF-8 byte test as the SSID, here against the password field's own MaxLength;
            // whether a password is required at all is decided separately by Password_Valid.
            if (Encoding.UTF8.GetByteCount(stringField.Value) > stringField.MaxLength)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidNetworkPassword);
                return false;
            }
            return true;
        }

        /// <summary>
		/// Check WifiAnonyID correct or not (UTF8 string value and Length <= 16 bytes)
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		[HostNode(FieldName = "Valid", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_ANONYMOUSIDENTITY")]
        public static bool AnonymousIdentity_Valid(INode self)
        {
            var stringField = self as IStrField;
            // Only the byte length is limited here; unlike the identity password, any Unicode
            // character is allowed.
            if (Encoding.UTF8.GetByteCount(stringField.Value) > stringField.MaxLength)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidWifiAnonyID);
                return false;
            }
            return true;
        }

		/// <summary>
		/// Check WifiID correct or not (UTF8 string value and Length <= 16 bytes)
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		[HostNode(FieldName = "Valid", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_IDENTITY")]
        public static bool Identity_Valid(INode self)
        {
            var stringField = self as IStrField;
            if (Encoding.UTF8.GetByteCount(stringField.Value) > stringField.MaxLength)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidWifiID);
                return false;
            }
            return true;
        }

		/// <summary>
		/// Check IdentityPassword correct or not (Ascii string value)
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		[HostNode(FieldName = "Valid", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_IDENTITYPASSWORD")]
        public static bool IdentityPassword_Valid(INode self)
        {
            // The whole value is rejected if any single character falls outside the accepted set;
            // an empty value has no characters and so passes. Length is not checked here.
            if ((self as IStrField).Value.ToCharArray().Any(x => !IsAcceptableAsciiCharacter(x)))
            {
                self.SendInvalidError(CPSErrorCodes.IdentityPasswordContentInvalid);
                return false;
            }
            return true;
        }


		/// <summary>
		/// Accept all visible ASCII character set range from hex 20 (space) to 7e plus extended ASCII from hex 80 to FF
		/// </summary>
		/// <param name="ch"></param>
		/// <returns></returns>
		private static bool IsAcceptableAsciiCharacter(char ch)
        {
            // DEL lies inside the 0x20–0xFF span tested below, so it is excluded first. Net
            // result: space through '~' and 0x80 through 0xFF pass, e.g. 'é' (U+00E9) is accepted
            // while a tab (U+0009) or '€' (U+20AC) is rejected.
            if (ch == '\u007F')
                return false;
            if (ch >= '\u0020' && ch <= '\u00FF')
                return true; // includes both visible ASCII and extended ASCII characters
            else
                return false;
        }

		[HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_PASSWORD")]
		public static bool Password_Editable(INode self)
        {
            // A missing security-type sibling leaves the password editable; only open and
            // WPA-Enterprise types lock it, and WPA-Enterprise is the one case where
            // WPA_Enterprise_Fields_Editable unlocks the enterprise fields instead.
            IListField securityType = self.GetSibling(FieldName.WIFILISTDLL_SECURITYTYPE) as IListField;
            if (securityType != null)
            {
                if (securityType.Value == WIFILISTDLL_SECURITYTYPE_Lov.OPEN.Key || securityType.Value == WIFILISTDLL_SECURITYTYPE_Lov.WPA_ENTERPRISE.Key)
                {
                    return false;
                }
            }
            return true;
        }

        [HostNode(FieldName = "Valid", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_PASSWORD")]
        public static bool Password_Valid(INode self)
        {
            IListField securityType = self.GetSibling(FieldName.WIFILISTDLL_SECURITYTYPE) as IListField;
			// The password is looked up as a sibling by its own field id. A non-empty value is
			// required only when the security type is present and is neither open nor
			// WPA-Enterprise, which is exactly when Password_Editable makes the field editable;
			// every other case passes.
			IStrField password = self.GetSibling(FieldName.WIFILISTDLL_PASSWORD) as IStrField;
            if (securityType != null && securityType.Value != WIFILISTDLL_SECURITYTYPE_Lov.OPEN.Key && securityType.Value != WIFILISTDLL_SECURITYTYPE_Lov.WPA_ENTERPRISE.Key)
			{
				if (!string.IsNullOrEmpty(password.Value))
				{
					return true;
				}
				else
				{
					self.SendInvalidError(CPSErrorCodes.WifiPasswordBlank);
				    return false;
				}
            }
            return true;
        }

		private static bool IsASCIIHexString(string stringToCheck)
		{
			// Digits and A–F in either case are accepted, and an empty string has no characters
			// and returns true. Char.IsDigit counts any Unicode decimal digit, not only '0'–'9'.
			foreach (var ch in stringToCheck)
			{
				if (Char.IsDigit(ch))
					continue;
                else if (ch >= 'A' && ch <= 'F')
                    continue;
                else if (ch >= 'a' && ch <= 'f')
                    continue;
				else
					return false;

			}
			return true;
		}

		[HostNode(FieldName = "PreCheck4SetValue", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_SSID")]
        public static bool NetworkSSID_PreCheck(INode self, string value)
        {
            // Uses a fixed 32-byte limit on the incoming value rather than the field's MaxLength,
            // and returns false without sending an error code.
            if (Encoding.UTF8.GetByteCount(value) > 32)
                return false;
            return true;
        }

        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_EAPMETHODS")]
		[HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_VALIDATESERVERCERTIFICATE")]
		[HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_PHASE2AUTHENTICATION")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_IDENTITY")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_IDENTITYPASSWORD")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_ANONYMOUSIDENTITY")]
        [HostNode(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_DEVICECOMMONCERTIFICATEID")]
        public static bool WPA_Enterprise_Fields_Editable(INode self)
        {
            // Unlike Password_Editable, a missing security type makes these fields read-only: they
            // are editable only while the type is WPA-Enterprise, the same case that locks the
            // password.
            var securityType = self.GetSibling(FieldName.WIFILISTDLL_SECURITYTYPE) as IListField;
            return securityType != null && securityType.Value == WIFILISTDLL_SECURITYTYPE_Lov.WPA_ENTERPRISE.Key;
        }

        [TriggerAttribute(SetName = "WIFINetworksListItems", FieldName = "WIFILISTDLL_SECURITYTYPE")]
        [HostNode(FieldName = "ActiveValueSetter", CategoryName = CategoryName.Record)]
        public static void SecurityType_ValueSetter(INode self, INode trigger)
        {
            // Runs when the record's security-type field changes; both siblings are found from
            // trigger, not self. Leaving WPA-Enterprise resets the device certificate reference to
            // NONE, while selecting WPA-Enterprise leaves it untouched.
            var cert = trigger.GetSibling(FieldName.WIFILISTDLL_DEVICECOMMONCERTIFICATEID) as IRefField;
            var securityType = trigger.GetSibling("WIFILISTDLL_SECURITYTYPE") as IListField;
            if (securityType != null && cert != null && securityType.Value != WIFILISTDLL_SECURITYTYPE_Lov.WPA_ENTERPRISE.Key)
            {
                cert.Value = WIFILISTDLL_DEVICECOMMONCERTIFICATEID_Lov.NONE.Key;
            }
        }

        [HostNode(FieldName = "Valid_ItemValue", CategoryName = CategoryName.Field, FieldId = "WIFILISTDLL_PHASE2AUTHENTICATION")]
        public static bool Phase2Authentication_Valid(INode self, string value)
        {
            // Allowed phase-2 values per EAP method: TLS allows only NONE, PEAP allows TLS or
            // MSCHAPV2, and TTLS allows PAP, CHAP, MSCHAP or MSCHAPV2. The table is rebuilt on
            // every call.
            var phase2AuthNeededSet = new Dictionary<string, List<string>>
            {
                { WIFILISTDLL_EAPMETHODS_Lov.TLS.Key, new List<string> { WIFILISTDLL_PHASE2AUTHENTICATION_Lov.NONE.Key } },
                {WIFILISTDLL_EAPMETHODS_Lov.PEAP.Key, new List<string> { WIFILISTDLL_PHASE2AUTHENTICATION_Lov.TLS.Key,
                    WIFILISTDLL_PHASE2AUTHENTICATION_Lov.MSCHAPV2.Key}  },
                {WIFILISTDLL_EAPMETHODS_Lov.TTLS.Key, new List<string> { WIFILISTDLL_PHASE2AUTHENTICATION_Lov.PAP.Key,
                    WIFILISTDLL_PHASE2AUTHENTICATION_Lov.CHAP.Key, WIFILISTDLL_PHASE2AUTHENTICATION_Lov.MSCHAP.Key,
                    WIFILISTDLL_PHASE2AUTHENTICATION_Lov.MSCHAPV2.Key}  }
            };

            var EAPMethods = self.GetSibling(FieldName.WIFILISTDLL_EAPMETHODS) as IListField;
            if (EAPMethods != null)
            {
                // An EAP method with no entry yields the default pair, whose Value is null, so any
                // phase-2 value passes. Example: with EAP PEAP, the candidate PAP is not in its
                // list and is rejected; with EAP TTLS, PAP passes.
                var valuset = phase2AuthNeededSet.FirstOrDefault(m => m.Key.Equals(EAPMethods.Value));
                if (valuset.Value != null && !valuset.Value.Contains(value))
                {
                    self.SendInvalidError(CPSErrorCodes.InvalidPhase2Authentication);
                    return false;
                }
            }
            return true;
        }
    }
}
