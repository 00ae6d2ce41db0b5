using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Constraints.VirtualOptions.Assist;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    /// <summary>
    /// Constraint setting class for PCR Scan Roam constraints.
    /// </summary>
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.RCDML3)]
    public static class ScanRoam
    {
        /// <summary>
        /// Digital channels can not include vote scan lists, analog channels can not include priority scan lists.
        /// </summary>
        /// <param name="self">CLASS_SCN_ROAM_LIST_ITEM_REF</param>
        /// <param name="refRecord">The scan items record which the current ref set items reference to.</param>
        /// <returns>
        /// true - the referenced scan list type is supported by the channel type;
        /// false - the referenced scan list type is not supported by the channel type.
        /// </returns>
        [ReferSet("ScanItems", Optional = true)]
        [ReferSet("RoamList", Optional = true)]
        [HostNode("Valid_Record", "CP_SCNROAMLISTIT")]
        public static bool Scan_RoamList_ValidRecord(INode self, IRecord refRecord)
        {
            // A channel that is neither digital nor analog passes without checks.
            var field = self.Cast<IField>();
            if (field.IsInDigitalChannel())
            {
                // In a digital channel only a ScanItems record whose list type is vote scan is
                // refused. RoamList records are not checked here.
                if (refRecord.RecSet.Name == RefSetName.ScanItems
                    && refRecord.GetFieldNotNull<IListField>(FieldName.SP_SCLSTTYPE).Value
                    == SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.NotSupportVoteScanInDigitalChannel);
                    return false;
                }
            }
            else if (field.IsInAnalogChannel())
            {
                // In an analog channel the mirror rule applies: a priority scan list is refused
                // and vote scan is allowed.
                if (refRecord.RecSet.Name == RefSetName.ScanItems
                    && refRecord.GetFieldNotNull<IListField>(FieldName.SP_SCLSTTYPE).Value
                    == SP_SCLSTTYPE_Lov.PRIORITYSCAN.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.NotSupportPriorityScanInAnalogChannel);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Judge whether the Auto Scan field is editable for Consolette and other Data Radio products
        /// </summary>
        /// <param name="self">The instance of CLASS_SCAN_ITEMS_GENERALSET</param>
        /// <returns>true: the auto scan field should be editable</returns>
        [ReferSet("ScanItems", Optional = true)]
        [ReferSet("RoamList", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.RadioConsolette)]
        [HostNode("Editable", "CP_UTOSCANEN")]
        public static bool AutoScan_O_Editable(INode self)
        {
            var scnRoamListNodeOfNumVoting = self.GetSiblingNotNull<IRefField>(FieldName.CP_SCNROAMLISTIT);
            var numVotingScanSetName = scnRoamListNodeOfNumVoting.GetRefSetNameOfRefField();
            // Auto scan locks only when the reference field is applicable and either references
            // nothing (empty set name) or a RoamList. An inapplicable reference always leaves it
            // editable.
            if (scnRoamListNodeOfNumVoting.IsRefFieldApplicable()
                && (string.IsNullOrEmpty(numVotingScanSetName)
                    || numVotingScanSetName.EqualsOrdinal(RefSetName.RoamList)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// For digital channel, voting scan roam list item is not supported.
        /// </summary>
        /// <param name="self">CLASS_Roaming_Field_Rel.</param>
        /// <param name="rec">RecordInstance of CLASS_ScanList_Data or CLASS_Roam_List_Data.</param>
        /// <returns>This record can be enabled or not.</returns>
        [ReferSet("ScanItems", Optional = true)]
        [ReferSet("RoamList", Optional = true)]
        [HostNode("Valid_Record", "CP_SCNROAMLISTIT")]
        public static bool Scan_RoamList_validRec(
            INode self,
            IRecord rec)
        {
            var field = self.Cast<IField>();

            if (field.IsInDigitalChannel())
            {
                // With CP_MLTSTPSNLTIND disabled, a digital channel cannot reference any RoamList
                // record. When that field is enabled, roam lists are accepted.
                if (self.IsBoolFieldDisabled(FieldName.CP_MLTSTPSNLTIND)
                    && rec.RecSet.Name.EqualsOrdinal(RefSetName.RoamList))
                {
                    self.SendInvalidError(CPSErrorCodes.NotSupportVotingScanRoamListInDigital);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Restricts the roam list add button.
        /// </summary>
        /// <param name="self">Node-CP_SCNROAMLISTIT.</param>
        /// <returns>Enumerable reference field set type.</returns>
        [ReferSet("VirtualRadioOptions", Optional = true)]
        [ReferSet("ScanItems", Optional = true)]
        [ReferSet("RoamList", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.RadioParagon)]
        [HostNode("RefeSetTypeList", FieldName.CP_SCNROAMLISTIT)]
        public static System.Collections.Generic.IList<string> ReferSetTypeList_ParLgt_Scan_RoamList(INode self)
        {
            IRefField refField = self.Cast<IRefField>();
            System.Collections.Generic.List<string> refSetTypeList = new System.Collections.Generic.List<string>();
            // The list starts as a copy of the original available types, so removing entries
            // leaves the field's own list unchanged.
            refSetTypeList.AddRange(refField.AvaiRefSetTypeLstOriginal);

            // Analog channels never offer RoamList, and the options are not read for them.
            if (refField.IsInChannel(ChannelTypes.AnalogConv))
            {
                refSetTypeList.Remove(RefSetName.RoamList);
                return refSetTypeList;
            }

            var virtualOptions = self.CreateVirtualOptionsFields();

            // For non-analog channels RoamList stays on offer only while IP site connect is
            // enabled.
            if (virtualOptions.IPSiteConnectEnabled == false)
            {
                refSetTypeList.Remove(RefSetName.RoamList);
                return refSetTypeList;
            }

            return refSetTypeList;
        }

        /// <summary>
        /// Judge whether the Auto Scan field is editable for Portable and other Data Radio products
        /// </summary>
        /// <param name="self">The instance of CLASS_LTR_SCAN_ROAM_FIELD_REL</param>
        /// <returns>true: the auto scan field should be editable</returns>
        [ReferSet("ScanItems", Optional = true)]
        [ReferSet("RoamList", Optional = true)]
        [ProductCPVersion(Product = ProductFamily.RadioPortable)]
        [HostNode("Editable", "CP_UTOSCANEN")]
        public static bool AutoScan_Pho_Editable(INode self)
        {
            var scnRoamListNodeOfNumVoting = self.GetSiblingNotNull<IRefField>(FieldName.CP_SCNROAMLISTIT);
            var numVotingScanSetName = scnRoamListNodeOfNumVoting.GetRefSetNameOfRefField();
            // Unlike the Consolette rule, applicability is not checked. An empty reference or a
            // RoamList always locks auto scan, and the comparison here uses == rather than
            // EqualsOrdinal.
            if (string.IsNullOrEmpty(numVotingScanSetName)
                || numVotingScanSetName == RefSetName.RoamList)
            {
                return false;
            }

            return true;
        }
    }
}
