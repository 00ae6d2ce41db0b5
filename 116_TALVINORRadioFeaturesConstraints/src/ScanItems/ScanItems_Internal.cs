/*
 * Holds the internal hooks for scan-list records. These hooks decide which list types can be
 * added, which fields are visible, applicable or editable, and which prepended values SP_DSGTXMEM
 * accepts. Most answers depend on the sibling SP_SCLSTTYPE value or on the ScanListType string
 * passed in. The product-family attributes select between variants that share a field. The
 * Trunking3600 value setter reuses its Editable rule, so the field is reset whenever it is locked.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.ScanItems
{
    [ConstraintSettingClassAttribute("ScanItems", ConstraintLevel.InternalOperation)]
    public static class ScanItems_Internal
    {
        [HostNode("AddPrecheckByType", "RecSet")]
        public static bool ScanListType_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            // PRIORITYSCAN and TALKGROUPSCAN cannot be added through this precheck. Any other key,
            // or any other SP_SCLSTTYPE value, is allowed.
            if (weakType.Key == "SP_SCLSTTYPE")
            {
                string value = weakType.Value.ToString();
                if (value == SP_SCLSTTYPE_Lov.PRIORITYSCAN.Key || value == SP_SCLSTTYPE_Lov.TALKGROUPSCAN.Key)
                {
                    return false;
                }
            }

            return true;
        } 

        [HostNode("Visible", "SP_SCPLTYPE")]
        [HostNode("Applicable", "SP_SCPLTYPE")]
        [HostNode("Visible", "SC_SCANSIGHT")]
        [HostNode("Applicable", "SC_SCANSIGHT")]
        [HostNode("Visible", "SCAN_RAD_TBPRIOSAMP")]
        [HostNode("Applicable", "SCAN_RAD_TBPRIOSAMP")]
        [HostNode("Visible", "SP_ATACKSC")]
        [HostNode("Applicable", "SP_ATACKSC")]
        [ProductCPVersion(Product = ProductFamily.TRBO_CON_T5XX)]
        public static bool PLType_ScanListType_Visible(INode self)
        {
            // On T5XX these fields show and apply only to CONVSCAN lists. CONVVOTESCAN and every
            // other type hide them.
            IListField sclsttype = self.GetSibling("SP_SCLSTTYPE") as IListField;
            if(sclsttype.Value == SP_SCLSTTYPE_Lov.CONVSCAN.Key)
            {
                return true;
            }
            return false;
        }

        [HostNode("WeakTypeTieredOut", "SP_ERLMT")]
        [HostNode("WeakTypeTieredOut", "SP_DISPVTCHRCV")]
        [HostNode("WeakTypeTieredOut", "SP_DISPTXCH")]
        [HostNode("WeakTypeTieredOut", "SP_VTSCPRETMDL")]
        public static bool EarlyUnmute_Visible(INode self, string ScanListType)
        {
            // Returns false only when ScanListType equals the CONVVOTESCAN key, and true for every
            // other type.
            return !(new[] { SP_SCLSTTYPE_Lov.CONVVOTESCAN }.Any(x => x.Key == ScanListType));
        }

        [HostNode("Valid_PrependValue", "SP_DSGTXMEM")]
        [ProductCPVersion(Product = ProductFamily.TRBO_CON_T5XX)]
        public static bool TXDesignatedChannel_Par_Valid_Prepend(INode self, string value)
        {
            IListField sclsttype = self.GetSibling("SP_SCLSTTYPE") as IListField;
            // The allowed prepended values depend on the list type. A CONVVOTESCAN list allows
            // SELECTED or LASTVOTEDCHANNEL. Other lists allow SELECTED, LASTACTIVECH or
            // LASTFREECH. For example, LASTFREECH in a CONVVOTESCAN list gives
            // ERR_CPS_NOOPTIONMATCH.
            if(sclsttype.Value == SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key)
            {
                if (value == SP_DSGTXMEM_CustomRangeLov.SELECTED.Key
                    || value == SP_DSGTXMEM_CustomRangeLov.LASTVOTEDCHANNEL.Key)
                {
                    return true;
                }
            }
            else
            { 
                if (value == SP_DSGTXMEM_CustomRangeLov.SELECTED.Key
                    || value == SP_DSGTXMEM_CustomRangeLov.LASTACTIVECH.Key
                    || value == SP_DSGTXMEM_CustomRangeLov.LASTFREECH.Key)
                {
                    return true;
                }
            }

            self.SendInvalidError(CPSErrorCodes.ERR_CPS_NOOPTIONMATCH);
            return false;
        }

        [HostNode("Valid_PrependValue", "SP_DSGTXMEM")]
        [ProductCPVersion(Product = ProductFamily.APX)]
        public static bool TXDesignatedChannel_Mat_Valid_Prepend(INode self, string value)
        {
            // APX accepts only SELECTED and LASTACTIVECH. A rejected value returns false without
            // sending an error code.
            if (value == SP_DSGTXMEM_CustomRangeLov.SELECTED.Key || value == SP_DSGTXMEM_CustomRangeLov.LASTACTIVECH.Key)
            {
                return true;
            }
            return false;
        }

        [HostNode("Editable", "SP_DSGTXMEM_Trunking3600")]
        public static bool TXDesignatedChannel_Trunking3600_Editable(INode self)
        {
            // The field is locked while talk scan is enabled. The external Valid_Record check
            // rejects the same state with ERR_CPS_TALKTHROUGH.
            bool tlkscnen = (self.GetSibling("SP_TLKSCNEN") as IBoolField).Value;
            if (tlkscnen)
            {
                return false;
            }
            return true;
        }

        [HostNode("PassiveValueSetter", "SP_DSGTXMEM_Trunking3600")]
        public static void TXDesignatedChannel_Trunking3600_ValueSetter(INode self)
        {
            IRefField selfNode = self as IRefField;
            // The Editable rule is reused so the two stay in step: whenever the field is locked,
            // the reference is Reset.
            if (!TXDesignatedChannel_Trunking3600_Editable(self))
            {
                selfNode.Reset();
            }
        }

        [HostNode("WeakTypeTieredOut", "SP_DSGTXMEM_Trunking3600")]
        public static bool TXDesignatedChannel_Trunking3600_Visible(INode self, string ScanListType)
        {
            // Returns false only for CONVSCAN, and true for every other list type.
            return !(new[] { SP_SCLSTTYPE_Lov.CONVSCAN }.Any(x => x.Key == ScanListType));
        }

        [HostNode("Editable", "SCAN_RAD_TBPRIOSAMP")]
        public static bool PrioritySampleTime_ms_Editable(INode self)
        {
            IRefField pr1mem = (self.GetSibling("SP_PR1MEM") as IRefField);
            // The priority sample time can be edited only after a priority-1 channel is chosen,
            // meaning SP_PR1MEM is not NONE.
            if (pr1mem.Value == SP_PR1MEM_Lov.NONE.Key)
            {
                return false;
            }
            return true;
        }

        [HostNode("WeakTypeTieredOut", "SCANLSTELH_TRKSYSITEM")]
        public static bool TrunkingSystem_Visible(INode self, string ScanListType)
        {
            // Returns false only for PRIORITYSCAN, and true for other list types.
            return !(new[] { SP_SCLSTTYPE_Lov.PRIORITYSCAN }.Any(x => x.Key == ScanListType));
        }

        [HostNode("Visible", "SP_PR1MEM")]
        [HostNode("Applicable", "SP_PR1MEM")]
        [HostNode("Visible", "SP_PR2MEM")]
        [HostNode("Applicable", "SP_PR2MEM")]
        [ProductCPVersion(Product = ProductFamily.TRBO_CON_T5XX)]
        public static bool SP_PR1MEM_Visible(INode self)
        {
            IListField sclsttype = self.GetSibling("SP_SCLSTTYPE") as IListField;
            // On T5XX the priority fields show only for CONVSCAN. CONVVOTESCAN and any other type
            // return false.
            if (sclsttype.Value == SP_SCLSTTYPE_Lov.CONVSCAN.Key)
            {
                return true;
            }
            else if (sclsttype.Value == SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key)
            {
                return false;
            }
            return false;
        }

        [HostNode("Visible", "SP_PR1MEM")]
        [HostNode("Applicable", "SP_PR1MEM")]
        [HostNode("Visible", "SP_PR2MEM")]
        [HostNode("Applicable", "SP_PR2MEM")]
        [ProductCPVersion(Product = ProductFamily.PHOENIX)]
        public static bool SP_PR1MEM_Pho_Visible(INode self)
        {
            IListField sclsttype = self.GetSibling("SP_SCLSTTYPE") as IListField;

            // On PHOENIX the rule is reversed from T5XX. Only PRIORITYSCAN shows the priority
            // fields, while CONVSCAN, TALKGROUPSCAN and any other type hide them.
            if (sclsttype.Value == SP_SCLSTTYPE_Lov.CONVSCAN.Key)
            {
                return false;
            }
            else if (sclsttype.Value == SP_SCLSTTYPE_Lov.PRIORITYSCAN.Key)
            {
                return true;
            }
            else if (sclsttype.Value == SP_SCLSTTYPE_Lov.TALKGROUPSCAN.Key)
            {
                return false;
            }
            return false;
        }

        [HostNode("NewFixupTopRecordExtension", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.PHOENIX)]
        public static void ConNewRecordExtension(IRecSet recSet, IRecord scanItemsRecord)
        {
            // Only the record with RecNum 1 gets PRIORITYSCAN as its list type. Records with any
            // other number keep the value they already have.
            if (scanItemsRecord.RecNum != 1)
                return;
            IListField sclsttypeField = scanItemsRecord.GetField("SP_SCLSTTYPE") as IListField;
            sclsttypeField.Value = SP_SCLSTTYPE_Lov.PRIORITYSCAN.Key;
        }
    }
}
