using System;

using Pritatro.CommonCPS.Server.CommonDBConstants;

using TALVINOR.RadioFeatures.Utility;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using System.Globalization;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters.Radio
{
    /// <summary>
    /// All these 5 places share the same CP name / DL name / default value, just different bit vector addresses.
    /// RDSUBMASK, RDSUBMASK_Gold, RDSUBMASK_Phoenix, RDSUBMASK_Dione, RDSUBMASK_Amulet.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_RDSUBMASK", ProductFamily.PCM ^ ProductFamily.CORONADO_PST)] //DI N/A: see TA 384387
    public class NETSET_RDSUBMASK_Pho_Converter : AbstractBLValueConverter
    {
        /// <summary>
        /// Stores the dotted mask as a single unsigned number in CPValue, not as four byte fields.
        /// </summary>
        public override void Pack(IField dlField)
        {
            // The display value is a string, so the mask is parsed from it before it is stored.
            IStrField dsaaFriendlyField = ConvertTo<IStrField>(dlField);

            // For PHONENIX DT P30, value format is different between DataStore and CPS in terms of subnet mask
            //   DataStore
            //       14 07 15 22 07 00 00 00 00 00 00 00 00 00
            //   CPS
            //       20 22 15 07 
            // What we do here is to process subnet mask only.
            uint subnetMaskInDataStore = TALVINOR.RadioFeatures.Utility.IpAddressRelatedUtil.IP2Value(0, dsaaFriendlyField.Value);

            // CPValue receives a uint here, and UnPack reads it back as a uint.
            dlField.CPValue = subnetMaskInDataStore;
        }

        /// <summary>
        /// Turns the stored number back into dotted text for display.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // Convert.ToUInt32 with InvariantInfo parses the same way whatever the machine culture
            // is, and it throws if CPValue is not numeric or is out of range.
            IStrField dsaaFriendlyField = ConvertTo<IStrField>(dlField);

            // For PHONENIX DT P30, value format is different between DataStore and CPS in terms of subnet mask
            //   DataStore
            //       14 07 15 22 07 00 00 00 00 00 00 00 00 00
            //   CPS
            //       20 22 15 07 
            // What we do here is to process subnet mask only.
            dsaaFriendlyField.Value = IpAddressRelatedUtil.Value2IP(Convert.ToUInt32(dsaaFriendlyField.CPValue, NumberFormatInfo.InvariantInfo));
        }
    }

    /// <summary>
    /// For PST the mask is instead joined from four octet fields. A different family mask selects
    /// which converter applies to NETSET_RDSUBMASK.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_RDSUBMASK", ProductFamily.PST)] //DI N/A 132, TA 494093
    public class NETSET_RDSUBMASK_Converter : ConcatWith_UnpackOnlyConverter<IIntegerField>
    {
        public NETSET_RDSUBMASK_Converter()
            : base(
                '.',
                "NETSET_RDSUBMASK0",
                "NETSET_RDSUBMASK1",
                "NETSET_RDSUBMASK2",
                "NETSET_RDSUBMASK3")
        {
        }
    }

    /// <summary>
    /// Takes octet 0 of the dotted NETSET_RDSUBMASK string on write.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_RDSUBMASK0", ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_RDSUBMASK0_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_RDSUBMASK0_Converter()
            : base(
                "NETSET_RDSUBMASK",
                '.',
                0,
                null)
        {
        }
    }

    /// <summary>
    /// Takes octet 1 of the mask on write.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_RDSUBMASK1", ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_RDSUBMASK1_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_RDSUBMASK1_Converter()
            : base(
                "NETSET_RDSUBMASK",
                '.',
                1,
                null)
        {
        }
    }

    /// <summary>
    /// Takes octet 2 of the mask on write.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_RDSUBMASK2", ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_RDSUBMASK2_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_RDSUBMASK2_Converter()
            : base(
                "NETSET_RDSUBMASK",
                '.',
                2,
                null)
        {
        }
    }

    /// <summary>
    /// Takes octet 3 of the mask on write.
    /// </summary>
    [BLValueConverter("Radios", "NETSET_RDSUBMASK3", ProductFamily.PST)] // we don't want to read this field in idle mode.
    public class NETSET_RDSUBMASK3_Converter : ConcatWith_PackOnlyConverter<IIntegerField>
    {
        public NETSET_RDSUBMASK3_Converter()
            : base(
                "NETSET_RDSUBMASK",
                '.',
                3,
                null)
        {
        }
    }
}
