/*
 * Holds value converters that the attributes bind to specific table fields and product families,
 * and that translate field values between the DL form and the CP form during pack and unpack. The
 * reference converter maps the prepend choice worth 65535 to a reference with Prepend status.
 * Other values go through the base reference packing. The lowercase converter is pack-only and
 * lowercases list and string fields. The designated-channel converter shows LASTACTIVECH as
 * LASTVOTEDCHANNEL on unpack when the sibling scan list type is CONVVOTESCAN.
 */
using System;
using System.Globalization;
using System.Linq;

using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.CompileLogic.BLValueConverters
{
    #region Compile Converters

    /// <summary>
    /// <para>ADR-002 - Algorithm to compile SP_PR2MEM and SP_PR1MEM References</para>
    /// <para>All fields support the special value of 'None'.</para>
    /// </summary>
    [BLValueConverter("ScanItems", "SP_PR1MEM", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8374)]
    [BLValueConverter("ScanItems", "SP_PR2MEM", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8374)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_FIRSTPRIORITYMEMBERITEM", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_SECONDPRIORITYMEMBERITEM", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM1", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM2", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM3", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM4", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM5", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM6", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM7", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM8", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM9", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM10", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM11", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM12", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM13", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM14", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM15", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    [BLValueConverter("DigitalRXGroupList", "RXTG_PERMANENTMEMBERITEM16", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    public class SpPr1MemRefConverter : BLRefFieldConverter
    {
        // CP value that the prepend list assigns to the NONE choice; Pack compares the lookup
        // result against it.
        private const Int32 Special_Prepend_Value = 65535; //the value for prepend item NONE

        /// <summary>
        /// pack from DL to CPS
        /// </summary>
        /// <param name="dlField">DL field</param>
        public override void Pack(IField dlField)
        {
            IRefField refField = dlField.Cast<IRefField>();
            // The field's current display string is looked up in its prepend key-value list. Only
            // a match worth 65535 takes the special branch.
            if (refField.PrependKeyValueList.FindCPValueByStringValue(refField.Value) == Special_Prepend_Value)
            {
                // The reference gets item name UInt32.MaxValue with Prepend status instead of
                // pointing at a record.
                refField.CPValue = new ReferenceValue()
                {
                    IshItemName = new IshItemName(UInt32.MaxValue),
                    ResolveStatus = ResolvedStatus.Prepend
                };
            }
            else
            {
                // Every other value, including real record references, is packed by the base
                // reference converter.
                base.Pack(dlField);
            }
        }
    }

    /// <summary>
    /// Pack-only converter: it lowercases the culture-insensitive string value with invariant rules
    /// and stores it as the CP value. For example, a value "TCP" is packed as "tcp".
    /// </summary>
    [BLValueConverter("MNISAppOverrideRules", "MNISAOR_COMPRESSED_UDP_HEADER_FLAG", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)1536)]
    [BLValueConverter("MNISAppOverrideRules", "MNISAOR_PORT_TYPE", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)1536)]
    [BLValueConverter("MNISSystem", "MNISSYS_SYS_CONFIG", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)3584)]
    [BLValueConverter("MNISAdvanced", "MNISADV_IP_UDP_HEADER_COMPRESSION", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)1536)]
    [BLValueConverter("MNISForwardingRules", "MNISFWDR_PORT_TYPE", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)1536)]
    public class TolowercaseConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            // The list check runs first, so a field that is both a list and a string field takes
            // this branch.
            if (dlField is IListField)
            {
                dlField.Cast<IListField>().CPValue = dlField.StrValueCultureInsensitive.ToLowerInvariant();
            }
            else if (dlField is IStrField)
            {
                dlField.Cast<IStrField>().CPValue = dlField.StrValueCultureInsensitive.ToLowerInvariant();
            }
            else
            {
                // Any field that is neither a list nor a string field is rejected, and the message
                // names the field.
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "{0} must be list field", dlField.FullName));
            }
        }

        public override void UnPack(IField dlField)
        {
            // Unpack always throws, so these fields are written only in the pack direction.
            throw new NotSupportedException("Unpack is not supported");
        }
    }

    /// <summary>
    /// <para>ADR-001 - Add required enhancements to allow last scanned channel to be voted into the scan list as a voting channel.</para>
    /// </summary>
    [BLValueConverter("ScanItems", "SP_DSGTXMEM", (Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily)8196)]
    public class TxDesignatedChannelRefConverter : ChannelRefConverter
    {
        /// <summary>
        /// On unpack, the reference's item type is compared with the LASTACTIVECH custom range
        /// value. When it matches and the scan list type is CONVVOTESCAN, the field shows
        /// LASTVOTEDCHANNEL and the base unpack is skipped.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            IRefField designatedChnItemRefField = dlField.Cast<IRefField>();
            // The custom-range choice is carried in the Type of the item name, not in a record
            // lookup.
            int designatedChnItemRef = (designatedChnItemRefField.CPValue as ReferenceValue).IshItemName.Type;
            if (designatedChnItemRef == SP_DSGTXMEM_CustomRangeLov.LASTACTIVECH.Value)
            {
                IListField sclstTypeField = dlField.GetSiblingNotNull<IListField>("SP_SCLSTTYPE");
                // The sibling's numeric CP value is turned back into its string key so that it can
                // be compared with the LOV key.
                string scanListType = sclstTypeField.ValueChoiceMap.FindStringValueByCPValue(Convert.ToInt32(sclstTypeField.CPValue, CultureInfo.InvariantCulture));

                if (scanListType == SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key)
                {
                    designatedChnItemRefField.Value = SP_DSGTXMEM_CustomRangeLov.LASTVOTEDCHANNEL.Key;
                    return;
                }
            }
            // All other cases fall through to ordinary channel-reference unpacking. That includes
            // LASTACTIVECH in a scan list that is not a vote scan.
            base.UnPack(dlField);
        }
    }

    #endregion
}
