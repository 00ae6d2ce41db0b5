/*
 * Converters for network settings that move values between split and combined fields. IP addresses
 * held as four octet fields are shown as one dotted field through unpack-only concat converters,
 * paired with pack-only converters that each own one octet position. Other converters build an ID
 * from three octets, derive a KMF radio IP from two IDs, scale beacon interval and duration
 * between a stored count and a displayed value, and copy CPS alias fields from real fields on the
 * first Radios record. Within each pair, the display field is unpack-only and the stored field is
 * pack-only.
 */
using System;
using System.Globalization;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Network
{
    #region RMPG_CPSHSTIPADDR
    [BLValueConverter(
        "Network",
        "RMPG_CPSHSTIPADDR",
        CommonDBConstants.ProductFamily.PPC8343)]
    public class RMPG_CPSHSTIPADDR_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Lists the octet fields 0 to 3 with '.' as the separator. The part converters below use
        /// the same separator and positions 0 to 3.
        /// </summary>
        public RMPG_CPSHSTIPADDR_Converter()
            : base('.', "RMPG_CPSHSTIPADDR0", "RMPG_CPSHSTIPADDR1", "RMPG_CPSHSTIPADDR2", "RMPG_CPSHSTIPADDR3") { }
    }
    #endregion

    #region RMPG_CPSHSTIPADDR#
    [BLValueConverter(
        "Network",
        "RMPG_CPSHSTIPADDR0",
        CommonDBConstants.ProductFamily.PPC8343)]
    public class RMPG_CPSHSTIPADDR0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Position 0 ties this octet field to the first part of RMPG_CPSHSTIPADDR. The index and
        /// separator must match the combined converter's list.
        /// </summary>
        public RMPG_CPSHSTIPADDR0_Converter()
            : base("RMPG_CPSHSTIPADDR", '.', 0) { }
    }

    [BLValueConverter(
        "Network",
        "RMPG_CPSHSTIPADDR1",
        CommonDBConstants.ProductFamily.PPC8343)]
    public class RMPG_CPSHSTIPADDR1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public RMPG_CPSHSTIPADDR1_Converter()
            : base("RMPG_CPSHSTIPADDR", '.', 1) { }
    }

    [BLValueConverter(
        "Network",
        "RMPG_CPSHSTIPADDR2",
        CommonDBConstants.ProductFamily.PPC8343)]
    public class RMPG_CPSHSTIPADDR2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public RMPG_CPSHSTIPADDR2_Converter()
            : base("RMPG_CPSHSTIPADDR", '.', 2) { }
    }

    [BLValueConverter(
        "Network",
        "RMPG_CPSHSTIPADDR3",
        CommonDBConstants.ProductFamily.PPC8343)]
    public class RMPG_CPSHSTIPADDR3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public RMPG_CPSHSTIPADDR3_Converter()
            : base("RMPG_CPSHSTIPADDR", '.', 3) { }
    }
    #endregion
    #region Battery management server id
    // Show Battery Management Server ID as IP address in CPS, obtained from 'Battery Management Server IP Address'.
    [BLValueConverter(
        "Network",
        "NETSET_BMAID",
        CommonDBConstants.ProductFamily.XPR7350,
        "07.07.00")]
    public class Battery_Management_Server_ID_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Builds the server ID from octets 1 to 3 of the server IP; octet 0 is not used. With
        /// octets 1, 2 and 3 equal to 1, 2 and 3, the result is 3 + (2 &lt;&lt; 8) + (1 &lt;&lt;
        /// 16) = 66051, so octet 3 is the low byte and octet 1 the high byte.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // The octets are read from their packed values, not their displayed values, and are
            // converted with the invariant culture.
            IIntegerField ip3 = dlField.GetSibling("NETSET_BMAIPADDRESS3") as IIntegerField;
            IIntegerField ip2 = dlField.GetSibling("NETSET_BMAIPADDRESS2") as IIntegerField;
            IIntegerField ip1 = dlField.GetSibling("NETSET_BMAIPADDRESS1") as IIntegerField;

            (dlField as IIntegerField).Value = Convert.ToInt32(ip3.CPValue, NumberFormatInfo.InvariantInfo)
                + (Convert.ToInt32(ip2.CPValue, NumberFormatInfo.InvariantInfo) << 8)
                + (Convert.ToInt32(ip1.CPValue, NumberFormatInfo.InvariantInfo) << 16);
        }
    }
    #endregion

    #region NETSET_KMFRADIOIPADDRESS
    /*
     * BOT:	Bit0-7: 10
     *	    Bit8-11: Cai ID from CA cai network Id EE
     *	    Bit12-15: Repeater ID (KMF Radio ID)
     * LCT:	Bit0-7: 20
     *	    Bit8-11: Repeater ID (KMF Radio ID)
     *	    Bit12-15: Cai ID from CA cai network Id EE
     * iport only uses last 16 bit from CPS IP address. It ignores 3 MSB.
     */
    [BLValueConverter(
        "Network",
        "NETSET_KMFRADIOIPADDRESS",
        CommonDBConstants.ProductFamily.ASTRO25RADIOBASE,
        "08.04.00")]
    public class NETSET_KMFRADIOIPADDRESS_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Radio.NETSET_CAINETID on upper record
        /// </summary>
        private const string NETSET_CAINETID_NAME = "NETSET_CAINETID";

        /// <summary>
        /// Radio.NETSET_KMFRADIOID
        /// </summary>
        private const string NETSET_KMFRADIOID_NAME = "NETSET_KMFRADIOID";

        /// <summary>
        /// The CAI network ID comes from the first record of the top-level Radios set, while the
        /// KMF radio ID is a sibling of this field. Both displayed values and the constant 1 are
        /// passed to the utility that forms the address.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // get cai id
            IIntegerField caiNetId = ((dlField.GetRecSetOfTopLevel("Radios")[0]).GetField(NETSET_CAINETID_NAME)) as IIntegerField;

            // get KMF radio id
            IIntegerField idField = dlField.GetSibling(NETSET_KMFRADIOID_NAME) as IIntegerField;

            // ip address
            string ipAddress = TALVINOR.RadioFeatures.Utility.IpAddressRelatedUtil.GetResetIpAddress(
                caiNetId.Value,
                idField.Value,
                1);

            (dlField as IStrField).Value = ipAddress;
        }
    }
    #endregion
    #region Battery management server IP address
    // Show Battery Management Server IP address
    [BLValueConverter(
        "Network",
        "NETSET_BMAIPADDRESS",
        CommonDBConstants.ProductFamily.XPR7350,
        "07.07.00")]
    public class Battery_Management_Server_IP_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Applies the same dotted join as RMPG_CPSHSTIPADDR to the four NETSET_BMAIPADDRESS octet
        /// fields. The ID converter above reads octets 1 to 3 of this same set.
        /// </summary>
        public Battery_Management_Server_IP_Converter()
            : base('.', "NETSET_BMAIPADDRESS0", "NETSET_BMAIPADDRESS1", "NETSET_BMAIPADDRESS2", "NETSET_BMAIPADDRESS3") { }
    }

    [BLValueConverter(
        "Network",
        "NETSET_BMAIPADDRESS0",
        CommonDBConstants.ProductFamily.XPR7350,
        "07.07.00")]
    public class NETSET_BMAIPADDRESS0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        /// <summary>
        /// Octet position 0 of NETSET_BMAIPADDRESS; positions 1 to 3 follow in the next three
        /// converters.
        /// </summary>
        public NETSET_BMAIPADDRESS0_Converter()
            : base("NETSET_BMAIPADDRESS", '.', 0) { }
    }

    [BLValueConverter(
        "Network",
        "NETSET_BMAIPADDRESS1",
        CommonDBConstants.ProductFamily.XPR7350,
        "07.07.00")]
    public class NETSET_BMAIPADDRESS1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_BMAIPADDRESS1_Converter()
            : base("NETSET_BMAIPADDRESS", '.', 1) { }
    }

    [BLValueConverter(
        "Network",
        "NETSET_BMAIPADDRESS2",
        CommonDBConstants.ProductFamily.XPR7350,
        "07.07.00")]
    public class NETSET_BMAIPADDRESS2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_BMAIPADDRESS2_Converter()
            : base("NETSET_BMAIPADDRESS", '.', 2) { }
    }

    [BLValueConverter(
        "Network",
        "NETSET_BMAIPADDRESS3",
        CommonDBConstants.ProductFamily.XPR7350,
        "07.07.00")]
    public class NETSET_BMAIPADDRESS3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_BMAIPADDRESS3_Converter()
            : base("NETSET_BMAIPADDRESS", '.', 3) { }
    }
    #endregion
    #region RC_BEACONINT
    [BLValueConverter(
        "Network",
        "RC_BEACONINT_SUB",
        CommonDBConstants.ProductFamily.Aegis)]
    public class RC_BEACONINT_SUB_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Scales the packed interval count by 10 for display, so a stored 3 is shown as 30 and 0
        /// stays 0.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            /*
             * Mapping between the Beacon Interval Combo box and the DD:
             * Beacon Interval Combo Index  Value
             * 0 = 0 
             * 1 = 10 
             * 2 = 20
             * 3 = 30 
             * 4 = 40 
             * 5 = 50 
             * 6 = 60 
             * 7 = 70 
             * 8 = 80 
             * 9 = 90 
             * 10 = 100 
             * 11 = 200 
             * 12 = 300 
             * 13 = 400 
             * 14 = 500 
             * 15 = 600 
             * 16 = 700 
             * 17 = 800 
             * 18 = 900
             * 19 = 1000 
             * 20 = 1100 
             * 21 = 1200 
             * 22 = 1300 
             * 23 = 1400 
             * 24 = 1500 
             * 25 = 1600 
             * 26 = 1700 
             * 27 = 1800 
             * 28 = 1900
             * 29 = 2000 
             * 30 = 2100 
             * 31 = 2200 
             * 32 = 2300 
             * 33 = 2400 
             * 34 = 2500 
             * 35 = 2600 
             * 36 = 2700 
             * 37 = 2800
             * 38 = 2900 
             * 39 = 3000 
             */
            IIntegerField dlFieldInt = ConvertTo<IIntegerField>(dlField);
            IIntegerField cpValue = dlField.GetSibling("RC_BEACONINT") as IIntegerField;
            // A missing or non-integer sibling makes the cast yield null, and this throws instead
            // of leaving the display value unset.
            if (cpValue == null) 
            {
                throw new ArgumentNullException("RC_BEACONINT");
            }
            dlFieldInt.Value = Convert.ToInt32(cpValue.CPValue, NumberFormatInfo.InvariantInfo) * 10;
        }

    }

    [BLValueConverter(
       "Network",
       "RC_BEACONINT",
       CommonDBConstants.ProductFamily.Aegis)]
    public class RC_BEACONINT_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            // The packed field is this field itself; its display counterpart is the _SUB sibling.
            IIntegerField cpValue = dlField as IIntegerField;
            IIntegerField dlFieldInt = cpValue.GetSibling("RC_BEACONINT_SUB") as IIntegerField;

            // Without the display sibling the packed value is left as it was, unlike unpack, which
            // throws.
            if (dlFieldInt != null)
            {
                // Integer division drops any remainder, so a displayed 25 packs as 2 and comes
                // back as 20. Only multiples of 10 survive a round trip unchanged.
                cpValue.CPValue = dlFieldInt.Value / 10;
            }

        }
    }
    #endregion
    #region RC_BEACONDUR
    [BLValueConverter(
        "Network",
        "RC_BEACONDUR_SUB",
        CommonDBConstants.ProductFamily.Aegis)]
    public class RC_BEACONDUR_SUB_Converter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            /*
             * Mapping between the Beacon Duration Combo box and the DD:
             *      Beacon Duration Combo Index   	    Value
             *           0 = 0
             *           1 = 10,800
             *           2 = 21,600
             *           3 = 32,400
             *           4 = 43,200
             *           5 = 54,000
             *           6 = 64,800
             *           7 = 75,600
                         8 = 86,400
             */
            IIntegerField dlFieldInt = ConvertTo<IIntegerField>(dlField);
            IIntegerField cpValue = dlField.GetSibling("RC_BEACONDUR") as IIntegerField;
            if (cpValue == null)
            {
                throw new ArgumentNullException("RC_BEACONDUR");
            }
            // Scales the packed duration count by 120, so a stored 2 is shown as 240.
            dlFieldInt.Value = Convert.ToInt32(cpValue.CPValue, NumberFormatInfo.InvariantInfo) * 120;
        }

    }
    [BLValueConverter(
        "Network",
        "RC_BEACONDUR",
        CommonDBConstants.ProductFamily.Aegis)]
    public class RC_BEACONDUR_Converter : PackOnlyConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField cpValue = dlField as IIntegerField;
            IIntegerField dlFieldInt = cpValue.GetSibling("RC_BEACONDUR_SUB") as IIntegerField;
            if (dlFieldInt != null)
            {
                // Divides by 120 with truncation, so a displayed 250 packs as 2 and unpacks as
                // 240.
                cpValue.CPValue = dlFieldInt.Value / 120;
            }

        }
    }
    #endregion

    /// <summary>
    /// There're some strange bugs when we use  <see cref="BL.Compile.Interface.Converters.AliasConverterAttribute"/> for <see cref="BL.Compile.Interface.Converters.AliasConverterAttribute"/>s under <see cref="BL.Core.Interface.IListField"/>, so we use <see cref="BL.Compile.Interface.LogicBuilderAttribute">CompileLogic</see> to deal with alias unpacking.
    /// </summary>
    [BLValueConverter(
        "Network", 
        "WAVECFGBLK_WAVEUSERID_CPS",
        CommonDBConstants.ProductFamily.InfiniMetroTrbo,
        EnabledInRM = false)]
    [BLValueConverter(
        "Network",
        "WAVECFGBLK_WAVEUSERPASSWORD_CPS",
        CommonDBConstants.ProductFamily.InfiniMetroTrbo,
        EnabledInRM = false)]
    [BLValueConverter(
        "Network", 
        "WOCCFGBLK_ACTIVATIONCODE_CPS",
        CommonDBConstants.ProductFamily.InfiniMetroTrbo,
        EnabledInRM = false)]
    public class CPS_Alias_String_Unpack_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Maps each alias name to the real field it mirrors. Only the three names in the
        /// attributes are handled, and any other name throws.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            string realFieldName = string.Empty;
            switch (dlField.Name)
            {
                case "WAVECFGBLK_WAVEUSERID_CPS":
                    realFieldName = "WAVECFGBLK_WAVEUSERID";
                    break;
                case "WAVECFGBLK_WAVEUSERPASSWORD_CPS":
                    realFieldName = "WAVECFGBLK_WAVEUSERPASSWORD";
                    break;
                case "WOCCFGBLK_ACTIVATIONCODE_CPS":
                    realFieldName = "WOCCFGBLK_ACTIVATIONCODE";
                    break;
                default:
                    throw new Exception("Unhandled Field : " + dlField.FullName);
            }
            // The real field sits on the first record of the top-level Radios set, not beside the
            // alias, so it is looked up there by name.
            IStrField realField =((INodePath)dlField).GetRecSetOfTopLevel("Radios")[0].GetChild(realFieldName) as IStrField;
            IStrField aliasField = dlField as IStrField;
            if(aliasField != null && realField != null)
            {
                // The real field's packed value is copied as a string into the alias's displayed
                // value. Nothing is written back on pack.
                aliasField.Value = Convert.ToString(realField.CPValue);
            }
            else
            {
                // Thrown when either the alias or the real field is missing or is not a string
                // field.
                throw new Exception("Error Unpacking : " + dlField.FullName);
            }
        }
    }
    [BLValueConverter(
       "Network",
       "NETSET_CAINETID_CPS",
       CommonDBConstants.ProductFamily.RDXANA,
       EnabledInRM = false)]
    public class NETSET_CAINETID_CPS_Converter : UnpackOnlyConverter
    {
        public override void UnPack(IField dlField)
        {
            // Uses the same lookup as the string aliases, reading NETSET_CAINETID from the first
            // Radios record.
            IIntegerField realField =((INodePath)dlField).GetRecSetOfTopLevel("Radios")[0].GetChild("NETSET_CAINETID") as IIntegerField;
            IIntegerField aliasField = dlField as IIntegerField;
            if(aliasField != null && realField != null)
            {
                // The packed value is converted to an int with the invariant culture before being
                // shown.
                aliasField.Value = Convert.ToInt32(realField.CPValue,CultureInfo.InvariantCulture);
            }
            else
            {
                throw new Exception("incorrect type : " + dlField.FullName);
            }
        }
    }
}
