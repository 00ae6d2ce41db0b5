/*
 * Fills conventional-personality codeplug fields during Pack by copying values from a DMR3 channel
 * or DMR3 system record that the personality selects, and falls back to the base converter's
 * normal packing when nothing is selected. Each class is registered through BLValueConverter
 * attributes by feature, model number, product family and a version string. The slot converters
 * follow the CP_DMR3Channels reference only when CP_PERSTYPE is DMR3 trunking. The ERS converters
 * always follow CP_DMR3SYSTEM. Dotted IP addresses are split into four integer octet fields by
 * ERS_IPADDR_ConverterUtil, with each octet converter passing its own index from 0 to 3.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface.Support;
using BL.Core.Interface;
using CommonConsts = Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using System.Globalization;
using TALVINOR.RadioFeatures.Consts;

//
// converter file for:
// 1. <Slot1/2 bool fields> entirely
// 2. <Slot1/2 list fields> entirely
// 3. <ERS_AUTHREQUIRED>
// 4. <ERS Call Monitor Application/Emerald Intermediary ip,udpport>
// 
namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.ConventionalPersonality
{
    #region Slot1/2 boolfields

    /// <summary>
    /// Registered for CP_S2SCHGPSSLTEN in the PSD family with an empty version string; the value
    /// comes from the selected channel's type rather than from a field of the same name.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.CP_S2SCHGPSSLTEN, CommonConsts.ProductFamily.PSD, "")]
    public class Slot2_CP_S2SCHGPSSLTEN_Converter : CPBoolConverter
    {
        /// <summary>
        /// Gets its result in one of two ways. With a DMR3 trunking personality and a selected
        /// channel, the value is false for a voice channel and true for any other channel type; in
        /// every other case base.Pack decides.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IRecord cpRec = dlField.Parent as IRecord;
            // The result of the cast is used without a null check, so the parent record must hold
            // CP_PERSTYPE as a list field.
            IListField personalityType = dlField.GetSibling("CP_PERSTYPE") as IListField;
            IRecord selRec = null;
            // For any personality type other than DMR3 trunking, selRec stays null and the else
            // branch runs base.Pack.
            if (personalityType.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                var selslot = cpRec.GetField("CP_DMR3Channels") as IRefField;
                // SelRecord is null when no channel is chosen in the reference; that case also
                // falls back to base.Pack.
                selRec = selslot.SelRecord;
            }
            if (selRec != null)
            {
                var enableSSolt =  selRec.GetField("DMR3CHAN_TYPE") as IListField;
                // For example, a channel whose DMR3CHAN_TYPE equals VOICE_CHAN packs false; any
                // other key packs true.
                if (enableSSolt.Value == DMR3CHANTYPE_Lov.VOICE_CHAN.Key)
                {
                    dlField.CPValue = false;
                }
                else
                {
                    dlField.CPValue = true;
                }
            }
            else
            {
                base.Pack(dlField);
            }


        }
    }


    /// <summary>
    /// Registered for CP_S2SCHGPSWDSZ in the PSD family; copies the channel's S2SCHGPSWDSZ list
    /// choice when a DMR3 trunking channel is selected.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.CP_S2SCHGPSWDSZ, CommonConsts.ProductFamily.PSD, "")]
    public class Slot2WindowsSize_Converter : CPListConverter {

        /// <summary>
        /// Follows the same selection rule as the other slot converters: the channel reference is
        /// used only for DMR3 trunking and only when it holds a record, and otherwise base.Pack
        /// runs.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IRecord cpRec = dlField.Parent as IRecord;
            IListField personalityType = dlField.GetSibling("CP_PERSTYPE") as IListField;
            IRecord selRec = null;
            if (personalityType.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                var selslot = cpRec.GetField("CP_DMR3Channels") as IRefField;
                selRec = selslot.SelRecord;
            }
            if (selRec != null)
            {
                var ss2Value = selRec.GetField("S2SCHGPSWDSZ") as IListField;
                // The choice map passed is the one on the channel's field, so the packed value
                // comes from the source field's own choice-to-value mapping.
                dlField.CPValue = GetCPValueFromChoiceMap(ss2Value, ss2Value.Value);
            }
            else
            {
                base.Pack(dlField);
            }

        }
    }
    /// <summary>
    /// Registered for CP_S1SCHGPSPRWDRSV in the PSD family; mirrors the channel's S1SCHGPSPRWDRSV
    /// list choice.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.CP_S1SCHGPSPRWDRSV, CommonConsts.ProductFamily.PSD, "")]
    public class Slot1_CP_S1SCHGPSPRWDRSV_Converter : CPListConverter
    {

        /// <summary>
        /// Uses the same DMR3 trunking and selected-channel test as the other slot converters
        /// before copying the list choice.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IRecord cpRec = dlField.Parent as IRecord;
            IListField personalityType = dlField.GetSibling("CP_PERSTYPE") as IListField;
            IRecord selRec = null;
            if (personalityType.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                var selslot = cpRec.GetField("CP_DMR3Channels") as IRefField;
                selRec = selslot.SelRecord;
            }
            if (selRec != null)
            {
                // Although the variable is named ss2Value, it holds the slot 1 field
                // S1SCHGPSPRWDRSV.
                var ss2Value = selRec.GetField("S1SCHGPSPRWDRSV") as IListField;
                dlField.CPValue = GetCPValueFromChoiceMap(ss2Value, ss2Value.Value);
            }
            else
            {
                base.Pack(dlField);
            }

        }
    }
    /// <summary>
    /// Registered for CP_S2SCHGPSPRWDRSV in the PSD family; the slot 2 counterpart of the converter
    /// above.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.CP_S2SCHGPSPRWDRSV, CommonConsts.ProductFamily.PSD, "")]
    public class Slot2_CP_S2SCHGPSPRWDRSV_Converter : CPListConverter
    {

        /// <summary>
        /// Maps the channel's S2SCHGPSPRWDRSV choice through that field's choice map, or uses
        /// base.Pack when there is no DMR3 trunking channel.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IRecord cpRec = dlField.Parent as IRecord;
            IListField personalityType = dlField.GetSibling("CP_PERSTYPE") as IListField;
            IRecord selRec = null;
            if (personalityType.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                var selslot = cpRec.GetField("CP_DMR3Channels") as IRefField;
                selRec = selslot.SelRecord;
            }
            if (selRec != null)
            {
                var ss2Value = selRec.GetField("S2SCHGPSPRWDRSV") as IListField;
                dlField.CPValue = GetCPValueFromChoiceMap(ss2Value, ss2Value.Value);
            }
            else
            {
                base.Pack(dlField);
            }

        }
    }
    /// <summary>
    /// Registered for CP_S1SCF in the PSD family; a boolean copied directly from the selected
    /// channel.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.CP_S1SCF, CommonConsts.ProductFamily.PSD, "")]
    public class Slot1_Converter : CPBoolConverter
    {
        /// <summary>
        /// Unlike the list converters, this one needs no mapping: the channel's S1SCF boolean
        /// becomes CPValue unchanged.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IRecord cpRec = dlField.Parent as IRecord;
            IListField personalityType = dlField.GetSibling("CP_PERSTYPE") as IListField;
            IRecord selRec = null;
            if (personalityType.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                var selslot = cpRec.GetField("CP_DMR3Channels") as IRefField;
                selRec = selslot.SelRecord;
            }
            if (selRec != null)
            {
                // The channel record must hold S1SCF as a bool field, because the cast result is
                // read without a null check.
                var ss2Value = selRec.GetField("S1SCF") as IBoolField;
                dlField.CPValue = ss2Value.Value;
            }
            else
            {
                base.Pack(dlField);
            }

        }
    }
    /// <summary>
    /// Registered for CP_S2SCF in the PSD family; the slot 2 counterpart that copies S2SCF.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.CP_S2SCF, CommonConsts.ProductFamily.PSD, "")]
    public class Slot2_Converter : CPBoolConverter
    {
        /// <summary>
        /// Copies the selected DMR3 trunking channel's S2SCF boolean, or uses base.Pack when there
        /// is no such channel.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IRecord cpRec = dlField.Parent as IRecord;
            IListField personalityType = dlField.GetSibling("CP_PERSTYPE") as IListField;
            IRecord selRec = null;
            if (personalityType.Value == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                var selslot = cpRec.GetField("CP_DMR3Channels") as IRefField;
                selRec = selslot.SelRecord;
            }
            if (selRec != null)
            {
                var ss2Value = selRec.GetField("S2SCF") as IBoolField;
                dlField.CPValue = ss2Value.Value;
            }
            else
            {
                base.Pack(dlField);
            }

        }
    }
    #endregion

    #region <ERS_AUTHREQUIRED>
    /// <summary>
    /// Carries two registrations: MXMmar with an empty version string, and MXM with version string
    /// "03.00.00".
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_AUTHREQUIRED, CommonConsts.ProductFamily.MXMmar, "")]
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_AUTHREQUIRED, CommonConsts.ProductFamily.MXM, "03.00.00")]
    public class ERS_AUTHREQUIRED_Converter : CPBoolConverter
    {
        /// <summary>
        /// Does not check the personality type. Whenever CP_DMR3SYSTEM references a record, that
        /// system's DMR3SYS_AUTHREQUIRED is copied; otherwise base.Pack runs.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IRecord cpRec = dlField.Parent as IRecord;
            var selsys = cpRec.GetField("CP_DMR3SYSTEM") as IRefField;
            IRecord selRec = selsys.SelRecord;
            // Tests the same SelRecord value that was stored in selRec just above.
            if (selsys.SelRecord != null)
            {
                var values = selRec.GetField("DMR3SYS_AUTHREQUIRED") as IBoolField;
                dlField.CPValue = values.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
    #endregion

    #region <ERS/Emerald Call Monitor Application/Emerald Intermediary ip,udpport>
    /// <summary>
    /// Carries no BLValueConverter attribute and is only constructed inside
    /// ERS_IPADDR_ConverterUtil.Pack. It forwards the field name, separator and octet index to
    /// ConcatWith_PackOnlyConverter, with null as the last argument.
    /// </summary>
    class ERS_IPADDRESS_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public ERS_IPADDRESS_Converter(string field, char separator, int index)
            : base(field, separator, index, null)
        { }
    }

    /// <summary>
    /// Shared octet logic for every ERS IP octet converter below, so each converter only supplies
    /// its source names and an index.
    /// </summary>
    public class ERS_IPADDR_ConverterUtil
    {
        public static void Pack(IField dlField, string sourceSet, string virtualIPField, string currentIPField, int ipIndex)
        {
            var iRecord = dlField.Parent as IRecord;
            var selsys = iRecord.GetField(sourceSet) as IRefField;
            IRecord selRec =selsys.SelRecord;
            if (selRec != null)
            {
                var oriAddrField = selRec.GetField(virtualIPField) as IStrField;
                char[] separator = { '.' };
                // Splitting on '.' produces the octets from left to right, so index 0 is the first
                // number of the address.
                string[] ipaddr = oriAddrField.Value.Split(separator);
                if (ipaddr == null || ipaddr.Length == 0)
                {
                    throw new Exception(String.Format(CultureInfo.InvariantCulture,
                        "[{0}] Cannot parse source field ({1}, {2}, '{3}') value '{4}'.",
                        dlField.FullName, virtualIPField, ipIndex, '.', oriAddrField.Value));
                }

                // Parsing uses the invariant culture. A value with fewer than ipIndex + 1 parts
                // throws IndexOutOfRangeException, and an empty or non-numeric part such as the
                // one in "10..2.3" throws FormatException.
                dlField.CPValue = Convert.ToInt32(ipaddr[ipIndex], NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // With no system selected, the octet is taken from the personality's own dotted
                // field instead, using the same '.' separator and index.
                new ERS_IPADDRESS_Converter(currentIPField, '.', ipIndex).Pack(dlField);
            }
        }

    } 
    #region ERSCallMonitorApplication (Pritatro ip和正常传值) 
    #region ERSCallMonitorApplication1IP (Pritatro ip和正常传值) 
    /// <summary>
    /// Registered for the whole ERS_CALLMONAPP1IP address; joined with '.' from the four octet
    /// model numbers, which are passed in order 0 to 3.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP1IP, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP1ADDR_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public ERS_CALLMONAPPIP1ADDR_Converter()
            : base('.', MODELNUMBER.ERS_CALLMONAPP1IP0, MODELNUMBER.ERS_CALLMONAPP1IP1, MODELNUMBER.ERS_CALLMONAPP1IP2, MODELNUMBER.ERS_CALLMONAPP1IP3)
        { }
    }

    /// <summary>
    /// Octet 0 of call monitor application 1. It reads CALL_MONITOR_APPLICATION1_IP from the
    /// selected DMR3 system, or ERS_CALLMONAPP1IP when no system is selected.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP1IP0, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP1ADDR0_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.CALL_MONITOR_APPLICATION1_IP, MODELNUMBER.ERS_CALLMONAPP1IP, 0);
        }
    }
    /// <summary>
    /// Octet 1 of call monitor application 1, with the same sources as octet 0.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP1IP1, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP1ADDR1_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.CALL_MONITOR_APPLICATION1_IP, MODELNUMBER.ERS_CALLMONAPP1IP, 1);
        }
    }
    /// <summary>
    /// Octet 2 of call monitor application 1, with the same sources as octet 0.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP1IP2, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP1ADDR2_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.CALL_MONITOR_APPLICATION1_IP, MODELNUMBER.ERS_CALLMONAPP1IP, 2);
        }
    }
    /// <summary>
    /// Octet 3 of call monitor application 1, which is the last part after the third dot.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP1IP3, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP1ADDR3_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.CALL_MONITOR_APPLICATION1_IP, MODELNUMBER.ERS_CALLMONAPP1IP, 3);
        }
    }
    /// <summary>
    /// Registered for ERS_CALLMONAPP1UDPPORT; copies the port integer as is, without splitting.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP1UDPPORT, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPP1UDPPORT_Converter : CPIntegerConverter
    {
        /// <summary>
        /// Takes CALL_MONITOR_APPLICATION1_UDPPORT from the system referenced by CP_DMR3SYSTEM, or
        /// uses base.Pack when no system is referenced.
        /// </summary>
        public override void Pack(IField dlField)
        {
            var iRecord = dlField.Parent as IRecord;
            var selsys = iRecord.GetField(FieldNames.CP_DMR3SYSTEM) as IRefField;
            IRecord selRec =selsys.SelRecord;
            if (selRec != null)
            {
                var oriUdpPortField = selRec.GetField(FieldNames.CALL_MONITOR_APPLICATION1_UDPPORT) as IIntegerField;
                dlField.CPValue = oriUdpPortField.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
    #endregion
    #region ERSCallMonitorApplication2IP (Pritatro ip和正常传值)
    /// <summary>
    /// Registered for the whole ERS_CALLMONAPP2IP address, built from the four application 2 octet
    /// model numbers in order.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP2IP, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP2ADDR_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public ERS_CALLMONAPPIP2ADDR_Converter()
            : base('.', MODELNUMBER.ERS_CALLMONAPP2IP0, MODELNUMBER.ERS_CALLMONAPP2IP1, MODELNUMBER.ERS_CALLMONAPP2IP2, MODELNUMBER.ERS_CALLMONAPP2IP3)
        { }
    }
    /// <summary>
    /// Octet 0 of call monitor application 2. The source is CALL_MONITOR_APPLICATION2_IP, and
    /// ERS_CALLMONAPP2IP is the fallback.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP2IP0, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP2ADDR0_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.CALL_MONITOR_APPLICATION2_IP, MODELNUMBER.ERS_CALLMONAPP2IP, 0);
        }
    }
    /// <summary>
    /// Octet 1 of call monitor application 2.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP2IP1, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP2ADDR1_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.CALL_MONITOR_APPLICATION2_IP, MODELNUMBER.ERS_CALLMONAPP2IP, 1);
        }
    }
    /// <summary>
    /// Octet 2 of call monitor application 2.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP2IP2, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP2ADDR2_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.CALL_MONITOR_APPLICATION2_IP, MODELNUMBER.ERS_CALLMONAPP2IP, 2);
        }
    }
    /// <summary>
    /// Octet 3 of call monitor application 2.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP2IP3, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP2ADDR3_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.CALL_MONITOR_APPLICATION2_IP, MODELNUMBER.ERS_CALLMONAPP2IP, 3);
        }
    }
    /// <summary>
    /// Copies CALL_MONITOR_APPLICATION2_UDPPORT from the selected DMR3 system, or uses base.Pack
    /// when no system is selected.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP2UDPPORT, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPP2UDPPORT_Converter : CPIntegerConverter
    {
        /// <summary>
        /// Follows the same reference-or-base rule as the application 1 port converter.
        /// </summary>
        public override void Pack(IField dlField)
        {
            var iRecord = dlField.Parent as IRecord;
            var selsys = iRecord.GetField(FieldNames.CP_DMR3SYSTEM) as IRefField;
            IRecord selRec =selsys.SelRecord;
            if (selRec != null)
            {
                var oriUdpPortField = selRec.GetField(FieldNames.CALL_MONITOR_APPLICATION2_UDPPORT) as IIntegerField;
                dlField.CPValue = oriUdpPortField.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
    #endregion
    #region ERSCallMonitorApplication3IP (Pritatro ip和正常传值)
    /// <summary>
    /// Registered for the whole ERS_CALLMONAPP3IP address, built from the four application 3 octet
    /// model numbers in order.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP3IP, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP3ADDR_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public ERS_CALLMONAPPIP3ADDR_Converter()
            : base('.', MODELNUMBER.ERS_CALLMONAPP3IP0, MODELNUMBER.ERS_CALLMONAPP3IP1, MODELNUMBER.ERS_CALLMONAPP3IP2, MODELNUMBER.ERS_CALLMONAPP3IP3)
        { }
    }
    /// <summary>
    /// Octet 0 of call monitor application 3. The source is CALL_MONITOR_APPLICATION3_IP, and
    /// ERS_CALLMONAPP3IP is the fallback.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP3IP0, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP3ADDR0_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.CALL_MONITOR_APPLICATION3_IP, MODELNUMBER.ERS_CALLMONAPP3IP, 0);
        }
    }
    /// <summary>
    /// Octet 1 of call monitor application 3.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP3IP1, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP3ADDR1_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.CALL_MONITOR_APPLICATION3_IP, MODELNUMBER.ERS_CALLMONAPP3IP, 1);
        }
    }
    /// <summary>
    /// Octet 2 of call monitor application 3.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP3IP2, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP3ADDR2_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.CALL_MONITOR_APPLICATION3_IP, MODELNUMBER.ERS_CALLMONAPP3IP, 2);
        }
    }
    /// <summary>
    /// Octet 3 of call monitor application 3.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP3IP3, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPPIP3ADDR3_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.CALL_MONITOR_APPLICATION3_IP, MODELNUMBER.ERS_CALLMONAPP3IP, 3);
        }
    }
    /// <summary>
    /// Copies CALL_MONITOR_APPLICATION3_UDPPORT from the selected DMR3 system, or uses base.Pack
    /// when no system is selected.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_CALLMONAPP3UDPPORT, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_CALLMONAPP3UDPPORT_Converter : CPIntegerConverter
    {
        /// <summary>
        /// Follows the same reference-or-base rule as the other port converters.
        /// </summary>
        public override void Pack(IField dlField)
        {
            var iRecord = dlField.Parent as IRecord;
            var selsys = iRecord.GetField(FieldNames.CP_DMR3SYSTEM) as IRefField;
            IRecord selRec =selsys.SelRecord;
            if (selRec != null)
            {
                var oriUdpPortField = selRec.GetField(FieldNames.CALL_MONITOR_APPLICATION3_UDPPORT) as IIntegerField;
                dlField.CPValue = oriUdpPortField.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
    #endregion
    #endregion ERSCallMonitorApplication (Pritatro ip和正常传值) 

    #region ERSEmeraldIntermediary (Pritatro ip和正常传值) 
    /// <summary>
    /// Registered for ERS_EMERALDINTERMEDIARYIP and built from the four ERS_INTERMEDIARYIP octet
    /// model numbers in order.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_EMERALDINTERMEDIARYIP, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_INTERMEDIARYIPADDR_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public ERS_INTERMEDIARYIPADDR_Converter()
            : base('.', MODELNUMBER.ERS_INTERMEDIARYIP0, MODELNUMBER.ERS_INTERMEDIARYIP1, MODELNUMBER.ERS_INTERMEDIARYIP2, MODELNUMBER.ERS_INTERMEDIARYIP3)
        { }
    }
    /// <summary>
    /// Octet 0 of the intermediary address. Unlike the call monitor converters, the source on the
    /// system is DMR3SYS_CONTROLLER_IP, while ERS_EMERALDINTERMEDIARYIP is the fallback.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_INTERMEDIARYIP0, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_INTERMEDIARYIPADDR0_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.DMR3SYS_CONTROLLER_IP, MODELNUMBER.ERS_EMERALDINTERMEDIARYIP, 0);
        }
    }
    /// <summary>
    /// Octet 1 of the intermediary address, taken from DMR3SYS_CONTROLLER_IP.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_INTERMEDIARYIP1, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_INTERMEDIARYIPADDR1_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.DMR3SYS_CONTROLLER_IP, MODELNUMBER.ERS_EMERALDINTERMEDIARYIP, 1);
        }
    }
    /// <summary>
    /// Octet 2 of the intermediary address, taken from DMR3SYS_CONTROLLER_IP.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_INTERMEDIARYIP2, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_INTERMEDIARYIPADDR2_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.DMR3SYS_CONTROLLER_IP, MODELNUMBER.ERS_EMERALDINTERMEDIARYIP, 2);
        }
    }
    /// <summary>
    /// Octet 3 of the intermediary address, taken from DMR3SYS_CONTROLLER_IP.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_INTERMEDIARYIP3, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_INTERMEDIARYIPADDR3_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            ERS_IPADDR_ConverterUtil.Pack(dlField, FieldNames.CP_DMR3SYSTEM, FieldNames.DMR3SYS_CONTROLLER_IP, MODELNUMBER.ERS_EMERALDINTERMEDIARYIP, 3);
        }
    }

    /// <summary>
    /// Registered for ERS_EMERALDINTERMEDIARYPORT; the value comes from the system's
    /// DMR3SYS_CONTROLLER_UDPPORT.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_EMERALDINTERMEDIARYPORT, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_INTERMEDIARYPORT_Converter : CPIntegerConverter
    {
        public override void Pack(IField dlField)
        {
            var iRecord = dlField.Parent as IRecord;
            var selsys = iRecord.GetField(FieldNames.CP_DMR3SYSTEM) as IRefField;
            IRecord selRec = selsys.SelRecord;
            if (selRec != null)
            {
                // Despite its name, oriMasterKey holds the controller UDP port integer here.
                var oriMasterKey = selRec.GetField(FieldNames.DMR3SYS_CONTROLLER_UDPPORT) as IIntegerField;
                dlField.CPValue = oriMasterKey.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
    /// <summary>
    /// Registered for ERS_MASTERKEY; copies a string rather than an integer.
    /// </summary>
    [BLValueConverter(FeatureIDs.FEATURE_ConventionalPersonality, MODELNUMBER.ERS_MASTERKEY, CommonConsts.ProductFamily.PSD, "")]
    public class ERS_MASTERKEY_Converter : CPStringConverter
    {
        /// <summary>
        /// Copies the selected system's MASTERKEY string as is into CPValue, or uses base.Pack when
        /// CP_DMR3SYSTEM references no record.
        /// </summary>
        public override void Pack(IField dlField)
        {
            var iRecord = dlField.Parent as IRecord;
            var selsys = iRecord.GetField(FieldNames.CP_DMR3SYSTEM) as IRefField;
            IRecord selRec = selsys.SelRecord;
            if (selRec != null)
            {
                var oriMasterKey = selRec.GetField(FieldNames.MASTERKEY) as IStrField;
                dlField.CPValue = oriMasterKey.Value;
            }
            else
            {
                base.Pack(dlField);
            }
        }
    }
    #endregion ERSEmeraldIntermediary (Pritatro ip和正常传值)
    #endregion <ERS Call Monitor Application/ERS Emerald Intermediary ip,udpport>
}
