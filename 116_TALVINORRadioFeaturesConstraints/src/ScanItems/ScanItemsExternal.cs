/*
 * Validation and precheck rules for scan item records, each marked with a HostNode attribute
 * naming its operation and targets, ReferSet attributes naming the record sets it reads, and on
 * some a ProductCPVersion attribute tying it to one product family. The TX designated channel
 * rules check that a chosen zone item points to a conventional personality that resolves, has the
 * channel type the rule needs and can transmit. Other rules compare the two priority members,
 * reject the voting scan list type for one model set, and check the scan list alias. Failing
 * validations report an error code through SendInvalidError before returning false, while the
 * precheck returns false without one.
 */
using System;
using System.Collections.Generic;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ScanItems
{
    using CP = Consts.ConstFieldName;
    using Constraint = BL.Core.Interface.Constraints.ScanItems;

    [ConstraintSettingClass(ConstraintSettingNames.ScanItems, ConstraintLevel.Public)]
    public static class ScanItemsExternal
    {
        #region SP_DSGTXMEM

        /// <summary>
        /// Variant for the family in its ProductCPVersion attribute: the zone item must reference
        /// the conventional personality set, the personality must resolve, and its channel type
        /// must match the scan list type and must not be RX-only.
        /// </summary>
        [HostNode(Operations.Valid_Record, Constraint.TXDesignatedChannel_Par_Valid_Targets)]
        [ReferSet(ReferSetNames.Zone)]
        [ReferSet(ReferSetNames.ZoneItems)]
        [ReferSet(ReferSetNames.ConventionalPersonality)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Planck)]
        public static bool TXDesignatedChannel_Par_Valid(INode self, IRecord record)
        {
            // Checked first, so a zone item pointing at another set is reported as a type mismatch
            // rather than as a missing personality.
            if (record.GetFieldNotNull<IRefField>(CP.ZP_PERSIT).GetRefSetNameOfRefField() != ReferenceNames.ConventionalPersonality)
            {
                self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.ChannelTypeOfScanItemNotMatched);
                return false;
            }
            var refPersonality = record.GetReferPerosnalityOfZoneItem();
            if (refPersonality == null)
            {
                self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.VirtualRadioModelNotSet);
                return false;
            }
            // A conventional voting scan list needs an analog conventional channel; any other list
            // type needs a digital conventional one. Example: list type CONVVOTESCAN with a
            // digital conventional channel fails both inner checks and ends at ScanChannelRxOnly.
            if (self.GetSiblingNotNull<IListField>(CP.SP_SCLSTTYPE).Value == Consts.SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key)
            {
                if (refPersonality.IsChannelATypeOf(ChannelTypes.AnalogConv) && !refPersonality.IsRxOnly())
                {
                    return true;
                }
            }
            else
            {
                if (refPersonality.IsChannelATypeOf(ChannelTypes.DigitalConv) && !refPersonality.IsRxOnly())
                {
                    return true;
                }
            }
            // Reached both for a wrong channel type and for an RX-only channel, and both report
            // the same error code.
            self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.ScanChannelRxOnly);
            return false;
        }

        /// <summary>
        /// The same checks for another product family, except that only digital conventional,
        /// transmit-capable channels pass, whatever the scan list type.
        /// </summary>
        [HostNode(Operations.Valid_Record, Constraint.TXDesignatedChannel_Mat_Valid_Targets)]
        [ReferSet(ReferSetNames.Zone)]
        [ReferSet(ReferSetNames.ZoneItems)]
        [ReferSet(ReferSetNames.ConventionalPersonality)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Apx)]
        public static bool TXDesignatedChannel_Mat_Valid(INode self, IRecord record)
        {
            if (record.GetFieldNotNull<IRefField>(CP.ZP_PERSIT).GetRefSetNameOfRefField() != ReferenceNames.ConventionalPersonality)
            {
                self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.ChannelTypeOfScanItemNotMatched);
                return false;
            }
            var refPersonality = record.GetReferPerosnalityOfZoneItem();
            if (refPersonality == null)
            {
                self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.VirtualRadioModelNotSet);
                return false;
            }
            if (refPersonality.IsChannelATypeOf(ChannelTypes.DigitalConv) && !refPersonality.IsRxOnly())
            {
                return true;
            }
            self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.ScanChannelRxOnly);
            return false;
        }

        #endregion SP_DSGTXMEM

        /// <summary>
        /// The second priority member is valid only when a first priority member is set and the
        /// candidate record is not the first member's SelRecord, compared with ==.
        /// </summary>
        [HostNode(Operations.Valid_Record, Constraint.SP_PR2MEM_Valid_Targets)]
        [ReferSet(ReferSetNames.ScanListItems)]
        public static bool SP_PR2MEM_Valid(INode self, IRecord record)
        {
            var refPr1Field = self.GetSiblingNotNull<IRefField>(CP.SP_PR1MEM);
            // Example: with the first member NONE, every candidate fails; with the first member
            // set to record A, A fails and any other record passes.
            if (refPr1Field.Value == Consts.SP_PR1MEM_Lov.NONE.Key || record == refPr1Field.SelRecord)
            {
                self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.Priority1MemberSameAsPriority2Member);
                return false;
            }
            return true;
        }


        #region MaltaScanItemsType

        /// <summary>
        /// Add precheck for the scan list type value: it returns false for the voting scan type
        /// when the optional virtual radio model set exists and IsMalta holds, and returns true
        /// otherwise.
        /// </summary>
        [HostNode(Operations.AddPrecheckByType, PrecheckType.PrecheckByRecordSet)]
        [ReferSet(ReferSetNames.VirtualRadioModel, Optional = true)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Malta)]
        public static bool MaltaScanItemsType_Precheck(INode self, KeyValuePair<string, object> weakType)
        {
            // Only the scan list type key is handled; any other key throws
            // NotImplementedException.
            if (weakType.Key != CP.SP_SCLSTTYPE)
            {
                throw new NotImplementedException();
            }

            var virtualRadioModelSet = self.GetVirtualRadioModelSetIfExists();

            // When the model set is absent, which the Optional reference allows, or IsMalta is
            // false, every value passes.
            if (virtualRadioModelSet != null && virtualRadioModelSet.IsMalta())
            {
                // The value's ToString form is compared with the voting scan key by string
                // inequality, which is ordinal.
                return weakType.Value.ToString() != Consts.SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key;
            }

            return true;
        }

        /// <summary>
        /// Record-level counterpart of the precheck: an existing record whose list type is the
        /// voting scan fails with ScanTypeFroMaltaNeedDigital under the same model-set condition.
        /// </summary>
        [HostNode(Operations.Valid, "Record")]
        [ReferSet(ReferSetNames.VirtualRadioModel, Optional = true)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Malta)]
        public static bool MaltaScanItemsType_VALID(INode self)
        {
            var virtualRadioModelSet = self.GetVirtualRadioModelSetIfExists();

            if (virtualRadioModelSet != null && virtualRadioModelSet.IsMalta())
            {
                if (self.GetChildNotNull<IListField>(CP.SP_SCLSTTYPE).Value.EqualsOrdinal(Consts.SP_SCLSTTYPE_Lov.CONVVOTESCAN.Key))
                {
                    self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.ScanTypeFroMaltaNeedDigital);
                    return false;
                }
            }

            return true;

        }
        #endregion MaltaScanItemsType

        [HostNode(Operations.Valid, Constraint.SP_SCANLISTALIAS_Valid_Targets)]
        [ReferSet(ReferSetNames.VirtualRadioModel)]
        [Pritatro.CommonCPS.Server.EntityModel.ProductCPVersion(Product = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Tonga)]
        public static bool SP_SCANLISTALIAS_Valid(INode self)
        {
            // The alias string is checked with IsTongaAliasValid only when IsAnyTonga holds for
            // the model set; other models pass. The model set reference is not Optional here,
            // unlike in the two rules above.
            if (self.GetVirtualRadioModelSet().IsAnyTonga() && !self.Cast<IStrField>().Value.IsTongaAliasValid())
            {
                self.SendInvalidError(BL.Core.Interface.CPSErrorCodes.NONE);
                return false;
            }
            return true;
        }
    }
}
