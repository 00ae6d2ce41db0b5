using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.ScanItems
{
    /// <summary>
    /// Internal definition of constraints for node 'ScanItems'.
    /// </summary>
    [ConstraintSettingClass("ScanItems", ConstraintLevel._1_0_NodeInternal)]
    public static class ScanItemsInternal
    {
        #region Constraint Definition
        // The self node is 'RecSet'.
        [HostNode("AddPrecheckByType", "RecSet")]
        public static bool ScanListType_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            // Only the scan list type is checked; any other weak type passes. Adding a record
            // typed Priority Scan or Talkgroup Scan is refused here.
            if (weakType.Key == "SP_SCLSTTYPE")
            {
                string scanListType = weakType.Value.ToString();
                if (scanListType == SP_SCLSTTYPE_Lov.PRIORITYSCAN.Key || 
                    scanListType == SP_SCLSTTYPE_Lov.TALKGROUPSCAN.Key)
                    return false;
            }
            return true;
        }
        // The self node is 'SP_SCPLTYPE'.
        // The self node is 'SC_SCANSIGHT'.
        // The self node is 'SCAN_RAD_TBPRIOSAMP'.
        // The self node is 'SP_ATACKSC'.
        [ProductCPVersion(Product = ProductFamily.PremierPlus)]
        [HostNode("Visible", "SP_SCPLTYPE")]
        [HostNode("Applicable", "SP_SCPLTYPE")]
        [HostNode("Visible", "SC_SCANSIGHT")]
        [HostNode("Applicable", "SC_SCANSIGHT")]
        [HostNode("Visible", "SCAN_RAD_TBPRIOSAMP")]
        [HostNode("Applicable", "SCAN_RAD_TBPRIOSAMP")]
        [HostNode("Visible", "SP_ATACKSC")]
        [HostNode("Applicable", "SP_ATACKSC")]
        public static bool PLType_ScanListType_Visible(INode self)
        {
            return IsConventionalScan(self);
        }

        /// <summary>
        /// True only when the sibling scan list type is Conventional Scan. A missing sibling gives
        /// a null value and so false, which hides the fields rather than throwing.
        /// </summary>
        private static bool IsConventionalScan(INode self)
        {
            IListField scanListType = self.GetSibling<IListField>("SP_SCLSTTYPE");
            return ConstraintsUtility.EqualsOrdinal(SP_SCLSTTYPE_Lov.CONVSCAN.Key, scanListType?.Value);
        }

        // The self node is 'SP_ERLMT'.
        // The self node is 'SP_DISPVTCHRCV'.
        // The self node is 'SP_DISPTXCH'.
        // The self node is 'SP_VTSCPRETMDL'.
        [HostNode("WeakTypeTieredOut", "SP_ERLMT")]
        [HostNode("WeakTypeTieredOut", "SP_DISPVTCHRCV")]
        [HostNode("WeakTypeTieredOut", "SP_DISPTXCH")]
        [HostNode("WeakTypeTieredOut", "SP_VTSCPRETMDL")]
        public static bool EarlyUnmute_Visible(INode self, string ScanListType)
        {
            // Hides these fields for Conventional Voting Scan only; every other scan list type,
            // including an unknown one, leaves them shown.
            KeyValuePair<string, int?>[] valueRange = {
                SP_SCLSTTYPE_Lov.CONVVOTESCAN
            };
            return !Enumerable.Any(valueRange, x => x.Key == ScanListType);
        }

        // The self node is 'SP_DSGTXMEM'.
        [ProductCPVersion(Product = ProductFamily.PremierPlus)]
        [HostNode("Valid_PrependValue", "SP_DSGTXMEM")]
        public static bool TXDesignatedChannel_Par_Valid_Prepend(INode self, string value)
        {
            // Voting scans accept Selected or Last Voted Channel. All other scan types accept
            // Selected, Last Active or Last Free. Any other value raises the error below and is
            // refused.
            if (self.GetSiblingNotNull<IListField>("SP_SCLSTTYPE").Value == SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key)
            {
                if (value == SP_DSGTXMEM_CustomRangeLov.SELECTED.Key || value == SP_DSGTXMEM_CustomRangeLov.LASTVOTEDCHANNEL.Key)
                {
                    return true;
                }
            }
            else if (value == SP_DSGTXMEM_CustomRangeLov.SELECTED.Key || value == SP_DSGTXMEM_CustomRangeLov.LASTACTIVECH.Key || value == SP_DSGTXMEM_CustomRangeLov.LASTFREECH.Key)
            {
                return true;
            }
            self.SendInvalidError(CPSErrorCodes.ERR_TRUNKING_SYSTEM_NOT_AVAILABLE);
            return false;
        }

        /// <summary>
        /// This product family accepts only Selected or Last Active, whatever the scan list type,
        /// and sends no error on refusal.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.PritatroSolutions)]
        [HostNode("Valid_PrependValue", "SP_DSGTXMEM")]
        public static bool TXDesignatedChannel_Mat_Valid_Prepend(INode self, string value)
        {
            if (value == SP_DSGTXMEM_CustomRangeLov.SELECTED.Key || value == SP_DSGTXMEM_CustomRangeLov.LASTACTIVECH.Key)
            {
                return true;
            }
            return false;
        }

        // The self node is 'SP_DSGTXMEM_Trunking3600'.
        [HostNode("Editable", "SP_DSGTXMEM_Trunking3600")]
        public static bool TXDesignatedChannel_Trunking3600_Editable(INode self)
        {
            // NOT (SP_TLKSCNEN <> Editable).
            return !self.GetSiblingNotNull<IBoolField>("SP_TLKSCNEN").Value;
        }

        /// <summary>
        /// Runs the same check as the editable rule, so a value left behind while talk scan is
        /// enabled is put back to its default rather than kept.
        /// </summary>
        [HostNode("PassiveValueSetter", "SP_DSGTXMEM_Trunking3600")]
        public static void TXDesignatedChannel_Trunking3600_ValueSetter(INode self)
        {
            IRefField txDesignatedChannel_Trunking3600 = self.Cast<IRefField>();
            // If not editable, set to default value.
            if (!TXDesignatedChannel_Trunking3600_Editable(self))
            {
                txDesignatedChannel_Trunking3600.Reset();
            }
        }

        // The self node is 'SP_DSGTXMEM_Trunking3600'.
        [HostNode("WeakTypeTieredOut", "SP_DSGTXMEM_Trunking3600")]
        public static bool TXDesignatedChannel_Trunking3600_Visible(INode self, string ScanListType)
        {
            // Hidden only for Conventional Scan. Note this is the opposite test from the
            // conventional-only fields above.
            KeyValuePair<string, int?>[] valueRange =
            {
                SP_SCLSTTYPE_Lov.CONVSCAN
            };
            return !Enumerable.Any(valueRange, x => x.Key == ScanListType);
        }

        // The self node is 'SCAN_RAD_TBPRIOSAMP'.
        [HostNode("Editable", "SCAN_RAD_TBPRIOSAMP")]
        public static bool PrioritySampleTime_ms_Editable(INode self)
        {
            // SP_PR1MEM <> NONE.
            IRefField primaryPriorityChannel = self.GetSibling<IRefField>("SP_PR1MEM");
            // Editable unless the primary priority channel is None. A missing sibling gives a null
            // value, which counts as not equal, so the field stays editable.
            return ConstraintsUtility.NotEqualsOrdinal(SP_PR1MEM_Lov.NONE.Key, primaryPriorityChannel?.Value);
        }

        // The self node is 'SCANLSTELH_TRKSYSITEM'.
        [HostNode("WeakTypeTieredOut", "SCANLSTELH_TRKSYSITEM")]
        public static bool TrunkingSystem_Visible(INode self, string ScanListType)
        {
            // Hides the trunking system item only for Priority Scan lists.
            KeyValuePair<string, int?>[] valueRange = {
                SP_SCLSTTYPE_Lov.PRIORITYSCAN
            };
            return !Enumerable.Any(valueRange, x => x.Key == ScanListType);
        }

        // The self node is 'SP_PR1MEM'.
        // The self node is 'SP_PR2MEM'.
        [ProductCPVersion(Product = ProductFamily.PremierPlus)]
        [HostNode("Visible", "SP_PR1MEM")]
        [HostNode("Applicable", "SP_PR1MEM")]
        [HostNode("Visible", "SP_PR2MEM")]
        [HostNode("Applicable", "SP_PR2MEM")]
        public static bool SP_PR1MEM_Visible(INode self)
        {
            return IsConventionalScan(self);
        }

        // When creating the 'RecSet', add a record and set the value of the list field 'Scan List Type'.
        // This event occur when created by forced effect.
        [ProductCPVersion(Product = ProductFamily.CommercialWaveII)]
        [HostNode("NewFixupTopRecordExtension", "RecSet")]
        public static void ConNewRecordExtension(IRecSet recSet, IRecord scanItemsRecord)
        {
            // Only the first record gets the forced default; later records keep whatever type they
            // were created with.
            if (scanItemsRecord.RecNum != 1)
            {
                return;
            }
            // Default value is Priority Scan for compatible with version below M2R1.
            scanItemsRecord.GetFieldNotNull<IListField>("SP_SCLSTTYPE").Value = SP_SCLSTTYPE_Lov.PRIORITYSCAN.Key;
        }
        #endregion Constraint Definition
    }
}
