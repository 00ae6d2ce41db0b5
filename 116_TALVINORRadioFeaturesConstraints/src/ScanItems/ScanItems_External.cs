/*
 * Holds the external validation and add-precheck hooks for scan-list records. Each method is tied
 * by its attributes to a hook name, a field and sometimes a product family, so several methods can
 * share one field name, such as SP_DSGTXMEM for the T5XX and APX families. Most checks read
 * sibling fields, or follow a zone item to its personality record. On failure they call
 * SendInvalidError with a specific code and return false. The Malta precheck and the Malta record
 * check apply the same rule, one at add time and one on existing records.
 */
using System;
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.ScanItems
{
    [ConstraintSettingClass("ScanItems", ConstraintLevel.ExternalOperation)]
    public static class ScanItems_External
    {
        [HostNode("Valid_Record", "SP_DSGTXMEM")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ProductCPVersion(Product = ProductFamily.TRBO_CON_T5XX)]
        public static bool TXDesignatedChannel_Par_Valid(INode self, IRecord record)
        {
            // The zone item must point to a ConventionalPersonality record before its personality
            // type can be read.
            if (((record.GetField("ZP_PERSIT") as IRefField).GetRefSetNameOfRefField()) != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.ERR_CPS_TXDESIGNATEDPERSONALITYTYPE);
                return false;
            }

            IRecord referedPersonality = record.GetReferPerosnalityOfZoneItem();
            if (null == referedPersonality)
            {
                self.SendInvalidError(CPSErrorCodes.DB_CPS_ZONEREFPERSONALITYNOTEXIST);
                return false;
            }

            IListField perstypeField = referedPersonality.GetField("CP_PERSTYPE") as IListField;
            IListField sclsttype = self.GetSibling("SP_SCLSTTYPE") as IListField;
            // For CONVVOTESCAN lists, only ANLGCONV and SELECT5 personalities can pass. Other list
            // types also accept DGTLCONV6PT25. In both cases the personality must not be
            // receive-only.
            if (sclsttype.Value == SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key)
            {
                if (perstypeField.Value == CP_PERSTYPE_Lov.ANLGCONV.Key || perstypeField.Value == CP_PERSTYPE_Lov.SELECT5.Key)
                {
                    if (referedPersonality.IsRxOnly())
                    {
                        self.SendInvalidError(CPSErrorCodes.ERR_CPS_RECEIVERONLYCP);
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (perstypeField.Value == CP_PERSTYPE_Lov.ANLGCONV.Key || perstypeField.Value == CP_PERSTYPE_Lov.SELECT5.Key
                    || perstypeField.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
                {
                    if (!referedPersonality.IsRxOnly())
                    {
                        return true;
                    }
                }
            }
            // Every path that does not return true ends here. So a personality type outside the
            // allowed set also reports ERR_CPS_RECEIVERONLYCP, for example a DGTLCONV6PT25
            // personality in a CONVVOTESCAN list.
            self.SendInvalidError(CPSErrorCodes.ERR_CPS_RECEIVERONLYCP);
            return false;
        }

        [HostNode("Valid_Record", "SP_DSGTXMEM")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        [ProductCPVersion(Product = ProductFamily.APX)]
        public static bool TXDesignatedChannel_Mat_Valid(INode self, IRecord record)
        {
            // This is the APX form of the check above. It has no scan-list-type branch, so
            // ANLGCONV, SELECT5 and DGTLCONV6PT25 are always allowed if they can transmit.
            if (((record.GetField("ZP_PERSIT") as IRefField).GetRefSetNameOfRefField()) != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.ERR_CPS_TXDESIGNATEDPERSONALITYTYPE);
                return false;
            }

            IRecord referedPersonality = record.GetReferPerosnalityOfZoneItem();
            if (null == referedPersonality)
            {
                self.SendInvalidError(CPSErrorCodes.DB_CPS_ZONEREFPERSONALITYNOTEXIST);
                return false;
            }

            IListField perstypeField = referedPersonality.GetField("CP_PERSTYPE") as IListField;
            if (perstypeField.Value == CP_PERSTYPE_Lov.ANLGCONV.Key || perstypeField.Value == CP_PERSTYPE_Lov.SELECT5.Key
                    || perstypeField.Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                if (!referedPersonality.IsRxOnly())
                {
                    return true;
                }
            }

            self.SendInvalidError(CPSErrorCodes.ERR_CPS_RECEIVERONLYCP);
            return false;
        }

        [HostNode("Valid_Record", "SP_DSGTXMEM_Trunking3600")]
        [ReferSet("ScanListItems")]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ReferSet("ConventionalPersonality")]
        public static bool TXDesignatedChannel_Trunking3600_Valid(INode self, IRecord record)
        {
            // While talk scan is enabled, any value in this field is invalid. The matching
            // Editable hook locks the field in the same case.
            bool tlkscnen = (self.GetSibling("SP_TLKSCNEN") as IBoolField).Value;
            if (tlkscnen)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_CPS_TALKTHROUGH);
                return false;
            }

            IRefField tdchannel = record.GetChild("SP_CNVPERCOMP") as IRefField;
            // A prepended value in the SP_CNVPERCOMP reference is rejected here, before the
            // selected record is examined.
            if (tdchannel.IsValuePrepend)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_CPS_TRANSMITDESIGNATEDCHANNEL);
                return false;
            }

            IRecord tdRec = tdchannel.SelRecord;
            // When no record is selected, the check passes. Only a selected zone item has its
            // personality type and receive-only state checked.
            if (null != tdRec)
            {
                if (((tdRec.GetChild("ZP_PERSIT") as IRefField).GetRefSetNameOfRefField()) != "ConventionalPersonality")
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_CPS_TXDESIGNATEDCHANNELPERSONALITYTYPE);
                    return false;
                }
                else
                {
                    IRecord referedPersonality = tdRec.GetReferPerosnalityOfZoneItem();
                    if (null == referedPersonality)
                    {
                        self.SendInvalidError(CPSErrorCodes.DB_CPS_ZONEREFPERSONALITYNOTEXIST);
                        return false;
                    }
                    if (referedPersonality.IsRxOnly())
                    {
                        self.SendInvalidError(CPSErrorCodes.ERR_CPS_TXDESIGNATEDCHANNELRECEIVERONLY);
                        return false;
                    }
                }
            }

            return true;
        }

        [HostNode("Valid_Record", "SP_PR2MEM")]
        [ReferSet("ScanListItems")]
        public static bool SP_PR2MEM_Valid(INode self, IRecord record)
        {
            IRefField fld = (self.GetSibling("SP_PR1MEM") as IRefField);
            // Priority 2 is invalid while priority 1 is NONE. It is also invalid when priority 2
            // selects the same record as priority 1.
            if ((fld.Value == SP_PR1MEM_Lov.NONE.Key) || (record == fld.SelRecord))
            {
                self.SendInvalidError(CPSErrorCodes.ERR_CPS_PRIORITY2CHANNEL);
                return false;
            }

            return true;
        }

        #region Malta Scanitem Type

        [HostNode("AddPrecheckByType", "RecSet")]
        [ProductCPVersion(Product = ProductFamily.RP600)]
        [ReferSet("ScanItems")]
        [ReferSet("VirtualRadioModel", Optional = true)]
        public static bool MaltaScanItemsType_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            // Only the SP_SCLSTTYPE weak type is handled. Any other key throws instead of
            // returning a result.
            if (weakType.Key != "SP_SCLSTTYPE")
            {
                throw new NotImplementedException();
            }

            // Only the first top-level VirtualRadioModel record is used. If that entry is null,
            // the radio is treated as not a Malta model.
            IRecord vRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // Adding is refused only when all three conditions hold: a model is present, it is
            // Malta, and the requested type is CONVVOTESCAN. Every other combination is allowed.
            if ((vRadioModel == null) || (!DeviceRelatedUtil.IsMalta(vRadioModel)) ||
                (weakType.Value.ToString() != SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key))
            {
                return true;
            }
            return false;
        }

        [HostNode("Valid", "Record")]
        [ProductCPVersion(Product = ProductFamily.RP600)]
        [ReferSet("ScanItems")]
        [ReferSet("VirtualRadioModel", Optional = true)]

        public static bool MaltaScanItemsType_VALID(INode self)
        {
            IRecord vRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // This applies the same Malta and CONVVOTESCAN rule as the precheck to records that
            // already exist, and reports ERR_CPS_SCANTYPENOTSUPPORTED.
            if ((vRadioModel != null) && (DeviceRelatedUtil.IsMalta(vRadioModel)) &&
                (self.GetChild("SP_SCLSTTYPE") as IListField).Value == SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_CPS_SCANTYPENOTSUPPORTED);
                return false;
            }
            return true;
        }

        #endregion

        [HostNode("Valid", "SP_SCANLISTALIAS")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.NOGA)]
        public static bool SP_SCANLISTALIAS_Valid(INode self)
        {
            IRecord vRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // The alias rule applies only to Tonga and TongaP models. For other models any alias
            // passes this check.
            if ((DeviceRelatedUtil.IsTonga(vRadioModel) || DeviceRelatedUtil.IsTongaP(vRadioModel)) && !DeviceRelatedUtil.IsTongaAliasValid((self as IStrField).Value))
            {
                self.SendInvalidError(CPSErrorCodes.ERR_CPS_TONGAALIASDASHERROR);
                return false;
            }
            return true;
        }
    }
}
