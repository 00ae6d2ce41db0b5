/*
 * Supplies constraint callbacks for radio settings fields; each static method carries HostNode
 * attributes that pair a role with a field name, such as value setter, validity check,
 * editability, visibility, applicability, display mask or pre-set check. Network address fields
 * are derived from the radio IP read through CreateRadioIdentityFields, with CalcIP shifting one
 * octet. Several Bluetooth and GPS fields are gated on a feature bit or on GPS capability, and
 * product-family variants are marked by ProductCPVersion. The display-mask methods read sibling
 * frequency and power fields and format them as ranges, one line per band.
 */
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using CommonUtility;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;
using SharedUtility;
using System;
using System.Globalization;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.Radios
{
    /// <summary>
    /// The attribute registers the class under "Radios" at the SubProductFamily level; every method
    /// below is static and works only through the node it is given.
    /// </summary>
    [ConstraintSettingClass("Radios", ConstraintLevel.SubProductFamily)]
    public static class RadiosInternal
    {
        #region NETSET_ROUTIPADDR
        [HostNode("PassiveValueSetter", "NETSET_ROUTIPADDR", ProgramModes.TorlalioToMatchTransaction)]
        public static void RouterIP_ValueSetter_Rm(INode self)
        {
            // The router address is a copy of the radio IP, unchanged.
            self.Cast<IStrField>().Value = self.CreateRadioIdentityFields().RadioIP;
        }
        #endregion

        #region NETSET_BTLKIPADDR
        [HostNode("PassiveValueSetter", "NETSET_BTLKIPADDR", ProgramModes.TorlalioToMatchTransaction)]
        public static void BluetoothIP_ValueSetter_Rm(INode self)
        {
            // When the Bluetooth feature bit is clear the field is left untouched, so it keeps
            // whatever value it had.
            if (self.CreateRadioIdentityFields().BTFeatureBitChecked)
            {
                string radioIP = self.CreateRadioIdentityFields().RadioIP;
                // Adds 1 to the third octet of the radio IP, so a radio IP whose octets are 10, 1,
                // 2, 3 yields octets 10, 1, 3, 3.
                self.Cast<IStrField>().Value = CalcIP(radioIP, 2, 1);
            }
        }
        #endregion

        #region NETSET_BTRMIPADDR
        [HostNode("PassiveValueSetter", "NETSET_BTRMIPADDR", ProgramModes.TorlalioToMatchTransaction)]
        public static void BluetoothAccessoryIP_ValueSetter_Rm(INode self)
        {
            if (self.CreateRadioIdentityFields().BTFeatureBitChecked)
            {
                var radioIp = self.CreateRadioIdentityFields().RadioIP;
                var blueToothIp = CalcIP(radioIp, 2, 1);
                // Builds on the Bluetooth link address by raising the third octet by one and then
                // the fourth octet by one, so octets 10, 1, 2, 3 become 10, 1, 3, 4.
                self.Cast<IStrField>().Value = CalcIP(blueToothIp, 3, 1);
            }
        }
        #endregion

        #region NETSET_RDIPADDR
        [HostNode("Valid", "NETSET_RDIPADDR")]
        public static bool RadioIP_Valid(INode self)
        {
            string rdText = self.Cast<IStrField>().Value;
            // IsIPValid is called with false here and with true in the VX variant below; rdText is
            // passed by ref, but only the returned flag decides the result.
            bool valid = SharedUtility.Utility.IsIPValid(false, ref rdText);
            if (!valid)
            {
                // The error is posted in addition to returning false, so both the message and the
                // result report the failure.
                self.SendInvalidError((CPSErrorCodes)209900001);//NETSET_RDIPADDR error msg
            }
            return valid;
        }


        /// <summary>
        /// Applies to the VX product family; when the Bluetooth feature bit is clear, the address
        /// is accepted without any check.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.VX)]
        [HostNode("Valid", "NETSET_RDIPADDR")]
        public static bool RadioIP_Valid_Par(INode self)
        {
            if (self.CreateRadioIdentityFields().BTFeatureBitChecked)
            {
                string rdText = self.Cast<IStrField>().Value;
                bool valid = SharedUtility.Utility.IsIPValid(true, ref rdText);
                if (!valid)
                {
                    self.SendInvalidError((CPSErrorCodes)209900002);//NETSET_RDIPADDR error msg
                }
                return valid;
            }
            return true;
        }
        #endregion NETSET_RDIPADDR

        [HostNode("PassiveValueSetter", "NETSET_ACCEIPADDR")]
        public static void AccessoryIP_ValueSetter(INode self)
        {
            var radioIp = self.CreateRadioIdentityFields().RadioIP;
            // The accessory address is the radio IP with the fourth octet raised by one; unlike
            // the Bluetooth addresses, the third octet is left alone.
            self.Cast<IStrField>().Value = CalcIP(radioIp, 3, 1);
        }
        #region Utility

        /// <summary>
        /// Splits sourceIP on the full-stop character, adds offest to the entry at index, and
        /// rejoins the first four entries with the separator. Empty entries are dropped, so doubled
        /// dots shift positions. Fewer than four entries, or an index beyond them, throws
        /// IndexOutOfRangeException, and a non-numeric entry at index throws FormatException from
        /// Convert.ToInt32.
        /// </summary>
        internal static string CalcIP(string sourceIP, int index, int offest)
        {
            var ipArray = sourceIP.Split(ConstantsUtil.CommonChar.FullStop.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            ipArray[index] = (Convert.ToInt32(ipArray[index], NumberFormatInfo.InvariantInfo) + offest).ToString(NumberFormatInfo.InvariantInfo);
            // Argument 0 is the separator and arguments 1 to 4 are the entries, so the format
            // emits entry, separator, entry and so on; any fifth entry is dropped.
            return string.Format(NumberFormatInfo.InvariantInfo,
                "{1}{0}{2}{0}{3}{0}{4}", ConstantsUtil.CommonChar.FullStop, ipArray[0],
                ipArray[1], ipArray[2], ipArray[3]);
        }
        #endregion

        #region RI_APPVERS
        /// <summary>
        /// RI_APPVERS_ValueSetter
        /// </summary>
        [HostNode("PassiveValueSetter", "RI_APPVERS")]
        public static void RI_APPVERS_ValueSetter(INode self)
        {
            string str = self.GetSiblingNotNull<IStrField>("RS_SECVERS").Value;
            // The value is Constants.RS_TYPE_R followed directly by the sibling RS_SECVERS string,
            // with no separator added.
            self.Cast<IStrField>().Value = Constants.RS_TYPE_R + str;
        }

        #endregion
        #region BluetoothInquiryDuration_Edit
        /// <summary>
        /// For RC_BTINQDUR
        /// Matador Common
        /// </summary>
        [HostNode("Editable", "RC_BTINQDUR")]
        [HostNode("Editable", "RC_BTCONNRSPTO")]
        [HostNode("Editable", "RC_BTSTS")]
        [HostNode("Editable", "RC_BTSPKFXGAIN")]
        public static bool BluetoothInquiryDuration_Edit(INode self)
        {
            // One condition serves four Bluetooth fields: they are editable only while the radio's
            // Bluetooth feature bit is checked.
            return self.CreateRadioIdentityFields().BTFeatureBitChecked;
        }

        /// <summary>
        /// For RC_BTINQDUR
        /// Matador Common
        /// </summary>
        [HostNode("Visible", "RC_BTINQDUR")]
        [HostNode("Applicable", "RC_BTINQDUR")]
        [HostNode("Visible", "RC_BTCONNRSPTO")]
        [HostNode("Applicable", "RC_BTCONNRSPTO")]
        [HostNode("Visible", "RC_BTSTS")]
        [HostNode("Applicable", "RC_BTSTS")]
        [HostNode("Visible", "RC_BTSPKFXGAIN")]
        [HostNode("Applicable", "RC_BTSPKFXGAIN")]
        public static bool BluetoothInquiryDuration_Applicable(INode self)
        {
            // Delegating here keeps the visibility, applicability and editability of the four
            // fields in agreement.
            return BluetoothInquiryDuration_Edit(self);
        }
        #endregion

        #region GPS_PERUPDINTERVAL_Visible
        /// <summary>
        /// VX variant; it differs from the MATADOR one below only in passing false to
        /// GetGPSCapable, so both families share the same field list.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.VX)]
        [HostNode("Editable", "GPS_PERUPDINTERVAL")]
        [HostNode("Visible", "GPS_PERUPDINTERVAL")]
        [HostNode("Applicable", "GPS_PERUPDINTERVAL")]
        [HostNode("Visible", "GPS_LOCUPDDEST")]
        [HostNode("Applicable", "GPS_LOCUPDDEST")]
        [HostNode("Visible", "GPS_WAITFORACKTMR")]
        [HostNode("Applicable", "GPS_WAITFORACKTMR")]
        [HostNode("Editable", "GPS_WAITFORACKTMR")]
        [HostNode("Visible", "GPS_RDTHOT")]
        [HostNode("Applicable", "GPS_RDTHOT")]
        [HostNode("Editable", "GPS_RDTHOT")]
        [HostNode("Visible", "GPSMSG_RHOT")]
        [HostNode("Applicable", "GPSMSG_RHOT")]
        [HostNode("Editable", "GPSMSG_RHOT")]
        public static bool GPS_PERUPDINTERVAL_Par_Visible(INode self)
        {
            // The single result decides editability, visibility and applicability for every GPS
            // field listed above at once.
            return DeviceRelatedUtil.GetGPSCapable(self, false);
        }
        #endregion

        #region GPS_PERUPDINTERVAL_Visible
        [ProductCPVersion(Product = ProductFamily.MATADOR)]
        [HostNode("Editable", "GPS_PERUPDINTERVAL")]
        [HostNode("Visible", "GPS_PERUPDINTERVAL")]
        [HostNode("Applicable", "GPS_PERUPDINTERVAL")]
        [HostNode("Visible", "GPS_LOCUPDDEST")]
        [HostNode("Applicable", "GPS_LOCUPDDEST")]
        [HostNode("Visible", "GPS_WAITFORACKTMR")]
        [HostNode("Applicable", "GPS_WAITFORACKTMR")]
        [HostNode("Editable", "GPS_WAITFORACKTMR")]
        [HostNode("Visible", "GPS_RDTHOT")]
        [HostNode("Applicable", "GPS_RDTHOT")]
        [HostNode("Editable", "GPS_RDTHOT")]
        [HostNode("Visible", "GPSMSG_RHOT")]
        [HostNode("Applicable", "GPSMSG_RHOT")]
        [HostNode("Editable", "GPSMSG_RHOT")]
        public static bool GPS_PERUPDINTERVAL_Mat_Visible(INode self)
        {
            return DeviceRelatedUtil.GetGPSCapable(self, true);
        }
        #endregion
        #region GPS_LOCUPDDEST_Editable
        [HostNode("Editable", "GPS_LOCUPDDEST")]
        public static bool GPS_LOCUPDDEST_Editable(INode self)
        {
            // A periodic update interval of 0 locks the destination field, while any other value,
            // such as 30, unlocks it.
            if (self.GetSiblingNotNull<IIntegerField>("GPS_PERUPDINTERVAL").Value == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion
        #region RS_BANDFREQRGN_DescriptionSetter
        /// <summary>
        /// Original sAk property name is RS_BANDFREQRGN_DescriptionSetter
        /// </summary>
        [HostNode("ValueMask", "RS_BANDFREQRGN")]
        [HostNode("ValueMask", "RS_SINGLERXFREQRGN")]
        public static string RS_BANDFREQRGN_ValueSetter(INode self)
        {
            IDecimalField minFreqField = self.GetSiblingNotNull<IDecimalField>(Constants.RS_BANDMINFREQ);
            IDecimalField maxFreqField = self.GetSiblingNotNull<IDecimalField>(Constants.RS_BANDMAXFREQ);
            // Uses six fixed decimals in invariant culture: a minimum of 136 and a maximum of 174
            // give 136.000000, then Constants.ENGLISH_HYPHEN, then 174.000000.
            return minFreqField.Value.ToString("f6", NumberFormatInfo.InvariantInfo) + Constants.ENGLISH_HYPHEN +
                maxFreqField.Value.ToString("f6", NumberFormatInfo.InvariantInfo);
        }
        #endregion

        #region CS_FWVERAPBP_ValueSetter
        /// <summary>
        /// Original sAk property name is CS_FWVERAPBP_ValueSetter
        /// </summary>
        /// <returns>string</returns>
        [HostNode("ValueMask", "CS_FWVERAPBP")]
        public static string CS_FWVERAPBP_ValueSetter(INode self)
        {
            var firmwareVersionField = self.GetSiblingNotNull<IStrField>(Constants.CS_FWVER);
            var bpFirmwareVersionField = self.GetSiblingNotNull<IStrField>(Constants.CS_BPFWVER);
            // The GetSiblingNotNull results are read through ?. here; both version strings then go
            // to VersionUtility.GetApBpFirmwareVersion, whose text is returned as the mask.
            return VersionUtility.GetApBpFirmwareVersion(firmwareVersionField?.Value.ToString(), bpFirmwareVersionField?.Value.ToString());
        }
        #endregion
        #region RS_MULTIRXFREQRGN_DescriptionSetter
        [HostNode("ValueMask", "RS_MULTIRXFREQRGN")]
        public static string RS_MULTIRXFREQRGN_ValueSetter(INode self)
        {
            // The receive range display uses bands 1 and 2, giving the same text as
            // RS_MULTIBANDFREQRGN.
            return GetBand1FrequencyRange(self);
        }
        #endregion

        #region RS_MULTITXFREQRGN_DescriptionSetter
        [HostNode("ValueMask", "RS_MULTITXFREQRGN")]
        public static string RS_MULTITXFREQRGN_ValueSetter(INode self)
        {
            // The transmit range display uses bands 3 and 4 through GetBand2FrequencyRange.
            return GetBand2FrequencyRange(self);
        }

        [HostNode("ValueMask", "RS_SINGLETXFREQRGN")]
        public static string RS_SINGLETXFREQRGN_ValueSetter(INode self)
        {
            // Single-range variant that reads only the third band's limits.
            IDecimalField minFreqField = self.GetSiblingNotNull<IDecimalField>(Constants.RS_BANDMINFREQ3);
            IDecimalField maxFreqField = self.GetSiblingNotNull<IDecimalField>(Constants.RS_BANDMAXFREQ3);
            return minFreqField.Value.ToString("f6",
                NumberFormatInfo.InvariantInfo) + Constants.ENGLISH_HYPHEN +
                maxFreqField.Value.ToString("f6", NumberFormatInfo.InvariantInfo);
        }
        #endregion

        #region RS_MULTIBANDFREQRGN_DescriptionSetter
        [HostNode("ValueMask", "RS_MULTIBANDFREQRGN")]
        public static string RS_MULTIBANDFREQRGN_ValueSetter(INode self)
        {
            return GetBand1FrequencyRange(self);
        }
        #endregion

        #region Utility
        /// <summary>
        /// Produces two range lines, band 1 then band 2, separated by CRLF and each formatted like
        /// RS_BANDFREQRGN_ValueSetter; radioRootNode is just self, so all four limits are siblings
        /// of the calling field.
        /// </summary>
        private static string GetBand1FrequencyRange(INode self)
        {
            INode radioRootNode = self;
            IDecimalField minFreqField1 =
                radioRootNode.GetSiblingNotNull<IDecimalField>(Constants.RS_BANDMINFREQ);
            IDecimalField maxFreqField1 =
                radioRootNode.GetSiblingNotNull<IDecimalField>(Constants.RS_BANDMAXFREQ);
            IDecimalField minFreqField2 =
                radioRootNode.GetSiblingNotNull<IDecimalField>(Constants.RS_BANDMINFREQ2);
            IDecimalField maxFreqField2 =
                radioRootNode.GetSiblingNotNull<IDecimalField>(Constants.RS_BANDMAXFREQ2);
            return minFreqField1.Value.ToString("f6",
                NumberFormatInfo.InvariantInfo) + Constants.ENGLISH_HYPHEN +
                maxFreqField1.Value.ToString("f6",
                NumberFormatInfo.InvariantInfo) + ConstantsUtil.CommonChar.CRLF +
                minFreqField2.Value.ToString("f6",
                NumberFormatInfo.InvariantInfo) + Constants.ENGLISH_HYPHEN + maxFreqField2.Value.ToString("f6",
                NumberFormatInfo.InvariantInfo);
        }

        /// <summary>
        /// Same layout as GetBand1FrequencyRange, but over the limits of bands 3 and 4.
        /// </summary>
        private static string GetBand2FrequencyRange(INode self)
        {
            INode radioRootNode = self;
            IDecimalField minFreqField1 =
                radioRootNode.GetSiblingNotNull<IDecimalField>(Constants.RS_BANDMINFREQ3);
            IDecimalField maxFreqField1 =
                radioRootNode.GetSiblingNotNull<IDecimalField>(Constants.RS_BANDMAXFREQ3);
            IDecimalField minFreqField2 =
                radioRootNode.GetSiblingNotNull<IDecimalField>(Constants.RS_BANDMINFREQ4);
            IDecimalField maxFreqField2 =
                radioRootNode.GetSiblingNotNull<IDecimalField>(Constants.RS_BANDMAXFREQ4);
            return minFreqField1.Value.ToString("f6",
                NumberFormatInfo.InvariantInfo) + Constants.ENGLISH_HYPHEN +
                maxFreqField1.Value.ToString("f6",
                NumberFormatInfo.InvariantInfo) + ConstantsUtil.CommonChar.CRLF +
                minFreqField2.Value.ToString("f6",
                NumberFormatInfo.InvariantInfo) + Constants.ENGLISH_HYPHEN + maxFreqField2.Value.ToString("f6",
                NumberFormatInfo.InvariantInfo);
        }
        #endregion
        #region RS_TXPWRRGN_ValueSetter
        /// <summary>
        /// Original sAk name is RS_TXPWRRGN_DescriptionSetter
        /// </summary>
        [HostNode("ValueMask", "RS_TXPWRRGN")]
        [HostNode("ValueMask", "RS_TXPWRRGN24V")]
        public static string RS_TXPWRRGN_ValueSetter(INode self)
        {
            IDecimalField minPower = self.GetSiblingNotNull<IDecimalField>(Constants.RS_MINTXPWR);
            IDecimalField maxPower = self.GetSiblingNotNull<IDecimalField>(Constants.RS_MAXTXPWR);
            // Uses one decimal place, so limits 1 and 5 render as 1.0 and 5.0 joined by the hyphen
            // constant; the 24V field shares this first power pair.
            return minPower.Value.ToString("f1", NumberFormatInfo.InvariantInfo) + Constants.ENGLISH_HYPHEN +
                maxPower.Value.ToString("f1", NumberFormatInfo.InvariantInfo);
        }
        /// <summary>
        /// Original sAk name is RS_TXPWRRGN12V_DescriptionSetter
        /// </summary>
        [HostNode("ValueMask", "RS_TXPWRRGN12V")]
        public static string RS_TXPWRRGN12V_ValueSetter(INode self)
        {
            // The 12V range reads the third power pair, the same fields that GetMinPower(3) and
            // GetMaxPower(3) in RadioFields look up.
            IDecimalField minPower = self.GetSiblingNotNull<IDecimalField>(Constants.RS_MINIMUMTXPOWER3);
            IDecimalField maxPower = self.GetSiblingNotNull<IDecimalField>(Constants.RS_MAXIMUMTXPOWER3);
            return minPower.Value.ToString("f1", NumberFormatInfo.InvariantInfo) + Constants.ENGLISH_HYPHEN +
                maxPower.Value.ToString("f1", NumberFormatInfo.InvariantInfo);
        }
        /// <summary>
        /// Original sAk name is RS_MULTITXPWRRGN_DescriptionSetter
        /// </summary>
        [HostNode("ValueMask", "RS_MULTITXPWRRGN")]
        public static string RS_MULTITXPWRRGN_ValueSetter(INode self)
        {
            IDecimalField minPower1 = self.GetSiblingNotNull<IDecimalField>(Constants.RS_MINTXPWR);
            IDecimalField maxPower1 = self.GetSiblingNotNull<IDecimalField>(Constants.RS_MAXTXPWR);
            IDecimalField minPower2 = self.GetSiblingNotNull<IDecimalField>(Constants.RS_MINTXPWR2);
            IDecimalField maxPower2 = self.GetSiblingNotNull<IDecimalField>(Constants.RS_MAXTXPWR2);
            // Two lines, the first pair and then the second pair, separated by CRLF.
            return minPower1.Value.ToString("f1", NumberFormatInfo.InvariantInfo) + Constants.ENGLISH_HYPHEN +
                maxPower1.Value.ToString("f1", NumberFormatInfo.InvariantInfo)
                 + ConstantsUtil.CommonChar.CRLF +
                minPower2.Value.ToString("f1", NumberFormatInfo.InvariantInfo) + Constants.ENGLISH_HYPHEN +
                maxPower2.Value.ToString("f1", NumberFormatInfo.InvariantInfo);
        }
        #endregion

        [ProductCPVersion(Product = ProductFamily.VX)]
        [HostNode("PreCheck4SetValue", "RC_RADIOALIAS")]
        public static bool RadioName_PreCheck(INode self, string value)
        {
            // A null or empty alias is refused with an attention-level message; any other string,
            // even one of only whitespace, passes.
            if (string.IsNullOrEmpty(value))
            {
                self.PostVolatileMessage(MessageLevel.Attention, (CPSErrorCodes)209900101);
                return false;
            }
            return true;
        }
    }
}
