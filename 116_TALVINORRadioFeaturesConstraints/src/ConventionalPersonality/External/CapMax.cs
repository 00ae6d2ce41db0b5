using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.Field)]
    public static class CapMax
    {
        /// <summary>
        /// When "DMR3SYSTEM" record Delete or InValid, should send or warning error.
        /// Delete constraint does not existing, so use the same way with site list delete/invalid
        /// </summary>
        /// <param name="self">self</param>
        /// <param name="refRec">Valid refRec</param>
        /// <returns></returns>
        [ProductCPVersion(Product = ProductFamily.MRMRX)]
        [ReferSet("PCRContacts", Optional = true)]
        [ReferSet("DMR3Systems", Optional = true)]
        [ReferSet("DMR3SiteSelection", Optional = true)]
        [ReferSet("DMR3SiteSelectionItems", Optional = true)]
        [HostNode("Valid_Record", "CP_DMR3SYSTEM")]
        public static bool CP_DMRSystem_Invalid(INode self, IRecord refRec)
        {
            // The site-selection set is looked up from the referenced system's top level, and only
            // its first record is checked.
            IRecSet siteRec = refRec.GetRecSetOfTopLevel("DMR3SiteSelection");
            // With no site-selection record the system cannot be referenced by any site list, so
            // the reference is reported as unused.
            if (siteRec[0] == null)
            {
                self.SendInvalidError(CPSErrorCodes.MSG_ERROR_DMR3SYS_SHOULD_USED_INCHANNEL);
                return false;
            }

            // The system is valid only if at least one site-selection item's SS_SYSTEM points at
            // this system's UUID; an empty item list fails.
            if (!siteRec[0].GetRecSetFromSelf("DMR3SiteSelectionItems").Any(a => a.GetFieldNotNull<IRefField>(
                        "SS_SYSTEM").Value == refRec.UUID))
            {
                self.SendInvalidError(CPSErrorCodes.MSG_ERROR_DMR3SYS_SHOULD_USED_INCHANNEL);
                return false;
            }

            return true;
        }

        /// <summary>
        /// GENG-45240 If the site record type field is not "RF Site", it should be Warning, can not be used in Channel
        /// </summary>
        /// <param name="self">self</param>
        /// <param name="refRec">Invalid refRec</param>
        /// <returns></returns>
        [ReferSet("DMR3Systems")]
        [ReferSet("DMR3Sites")]
        [HostNode("Valid_Record", "CP_DMR3Sites")]
        public static bool CP_DMRSites_Invalid(INode self, IRecord refRec)
        {
            var curValue = refRec.GetChildNotNull<IListField>("SLIST_TYPE").Value;
            // Only sites whose SLIST_TYPE is RF Site may be referenced from a channel; every other
            // site type is flagged.
            if (curValue == SLIST_TYPE_Lov.RFSITE.Key)
            {
                return true;
            }

            self.SendInvalidError(CPSErrorCodes.MSG_ERROR_CP_DMR3_SITE_SHOULD_REMOVED);
            return false;
        }

        /// <summary>
        /// CP_DIGITALORANALOGBSI editable constraint. When the channel is control channel capable,
        /// the value is forced by the mode of operation and can not be edited.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [ReferSet("DMR3Channels")]
        [HostNode("Editable", "CP_DIGITALORANALOGBSI")]
        public static bool CP_DIGITALORANALOGBSI_DMR3_edit(INode self)
        {
            var dmr3Rec = GetDmr3channels(self);
            // A null lookup (not a CapMax channel, or no channel selected) leaves the field
            // editable.
            if (dmr3Rec != null && dmr3Rec.GetChildNotNull<IBoolField>("DMR3CHAN_CCCAPABLE").Value)
            {
                var controlChannelType = dmr3Rec.GetChildNotNull<IListField>("DMR3CHAN_MODEOFOPERATION");
                // The value is written before reporting not-editable, so a locked field always
                // holds the mode-derived BSI value.
                SetDgitalOrAnalogBsiValue(self, controlChannelType);
                return false;
            }

            return true;
        }

        private static IRecord GetDmr3channels(INode self)
        {
            if (self.Cast<IField>().IsInCapmaxChannel())
            {
                var dmr3ChannelField = self.GetSiblingNotNull<IRefField>("CP_DMR3Channels");

                // SelRecord may be null when no DMR3 channel is selected; callers check for null.
                return dmr3ChannelField.SelRecord;
            }

            return null;
        }

        /// <summary>
        /// For new record that value must be set, if can not the control has no display.
        /// </summary>
        /// <param name="self">self field</param>
        /// <param name="controlChannelType">"DMR3CHAN_MODEOFOPERATION"'s value.</param>
        private static void SetDgitalOrAnalogBsiValue(INode self, IListField controlChannelType)
        {
            var curField = self.GetSiblingNotNull<IListField>("CP_DIGITALORANALOGBSI");
            if (controlChannelType != null)
            {
                // A DEDICATED mode of operation maps to Digital BSI; any other mode, including an
                // empty value, maps to Analog BSI.
                curField.Value =
                    controlChannelType.Value.EqualsOrdinal(DMR3CHAN_MODEOFOPERATION_Lov.DEDICATED.Key) ?
                        CP_DIGITALORANALOGBSI_Lov.DIGITALBSI.Key : CP_DIGITALORANALOGBSI_Lov.ANALOGBSI.Key;
            }
            else
            {
                // With no mode-of-operation field, the value falls back to Digital BSI so that a
                // new record always holds a value.
                curField.Value = CP_DIGITALORANALOGBSI_Lov.DIGITALBSI.Key;
            }
        }

        /// <summary>
        /// Max constraint for ERS_EMERALDSITEIDENTIFICATION
        /// </summary>
        /// <param name="self">self field</param>
        /// <returns>
        /// Seven when TinySystem, Thirty-One when SmallSystem
        /// default value Fourty
        /// </returns>
        [ReferSet("DMR3Systems")]
        [HostNode("Max", "ERS_EMERALDSITEIDENTIFICATION")]
        public static int ERS_EMERALDSITEIDENTIFICATION_Max(INode self)
        {
            var system = self.GetSiblingNotNull<IRefField>("CP_DMR3SYSTEM");
            // Without a CapMax channel or a selected system, the upper bound falls back to the
            // default of 40.
            if (system.IsInCapmaxChannel()
                && system.SelRecord != null)
            {
                var networkModel = system.SelRecord.GetChildNotNull<IListField>("DMR3SYS_NETWORKMODEL");
                // Network model caps: TINY gives 7, SMALL gives 31, and any other model keeps 40.
                var maxS1EmStatusId = 40;
                if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.TINY.Key)
                {
                    maxS1EmStatusId = 7;
                }
                else if (networkModel.Value == DMR3SYS_NETWORKMODEL_Lov.SMALL.Key)
                {
                    maxS1EmStatusId = 31;
                }

                return maxS1EmStatusId;
            }

            return 40;
        }

        /// <summary>
        /// DMR3Channels_Valid constraint
        /// </summary>
        /// <param name="self">Field CP_DMR3Channels</param>
        /// <param name="refRec">  refer to radio setting</param>
        /// <returns> return "true" to valid the control enhance value; </returns>
        [ProductCPVersion(Product = ProductFamily.RDX4551)]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("DMR3Channels")]
        [HostNode("Valid_Record", "CP_DMR3Channels")]
        public static bool DMR3Channels_InValid(INode self, IRecord refRec)
        {
            var curField = refRec.GetChildNotNull<IListField>("DMR3CHAN_TYPE").Value;
            // Voice channels are always accepted; only non-voice channels are checked for GPS
            // subchannel slots.
            if (curField.EqualsOrdinal(DMR3CHANTYPE_Lov.VOICE_CHAN.Key))
            {
                return true;
            }

            var virOptions = FieldsHandlerCreatorExtension.CreateVirtualOptionsFields(self);
            var isDigitalEnhanceGnssEnabled = virOptions.EnhancedGnssEnabled;
            var GpsSubchannelEnSlot1 = refRec.GetChildNotNull<IBoolField>("S1SCHGPSSLTEN").IsBoolFieldEnabled();
            var GpsSubchannelEnSlot2 = refRec.GetChildNotNull<IBoolField>("S2SCHGPSSLTEN").IsBoolFieldEnabled();
            // Enabling a GPS subchannel on either slot requires the enhanced GNSS option; without
            // it the channel reference is rejected.
            if ((GpsSubchannelEnSlot1 || GpsSubchannelEnSlot2)
                && !isDigitalEnhanceGnssEnabled)
            {
                self.SendInvalidError(CPSErrorCodes.MSG_ERROR_DIGITAL_ENHANCE_GNSS_ANDROS_GPS_SUPPORTED);
                return false;
            }

            return true;
        }
    }
}
