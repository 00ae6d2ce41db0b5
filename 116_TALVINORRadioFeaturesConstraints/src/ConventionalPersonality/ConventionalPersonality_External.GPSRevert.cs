/*
 * Holds visibility, applicability, editability, validity and range rules for fields of a
 * conventional channel record. Each method carries HostNode attributes that pair a rule kind with
 * a field name, ReferSet attributes that list the top-level record sets it reads, and sometimes a
 * ProductCPVersion filter. Most rules read the first record of a top-level set with
 * GetRecSetOfTopLevel(...)[0], cast a field to a typed interface and turn its value into a bool.
 * Validators call SendInvalidError just before returning false, so each rejection reports one
 * error. The GPS revert validators are layered: each variant first runs a narrower check and only
 * adds its own test once that check passes.
 */
using System;
using System.Linq;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    public static partial class ConventionalPersonality_External
    {
        /// <summary>
        /// Emergency call indication is shown according to model, region and channel type. For a
        /// Tahiti model in the EMEA region, a DGTLCONV6PT25 channel is hidden unless the option
        /// flag read from OPTIONS_CFS_DGTEMGR is set. Any other channel type is visible only if it
        /// is analog, CAP plus or linked CAP plus. A Tahiti outside EMEA shows it only on analog
        /// channels. Tonga and TongaP follow the EMEA rule without the region test. Every other
        /// model gets true.
        /// </summary>
        [HostNode("Applicable", "CP_EMCALINDEN")]
        [HostNode("Visible", "CP_EMCALINDEN")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        [ProductCPVersion(Product = (ProductFamily)128)]
        public static bool EmergencyCallIndication_ParLgt_Visible(INode self)
        {
            INodePath selfNodePath = self;

            // Index 0 assumes the VirtualRadioModel set holds at least one record; the region list
            // and the option flag are read before any branch so every path can use them.
            var vRadioModel = selfNodePath.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            IListField RS_RGNID = vRadioModel.GetField("RS_RGNID") as IListField;
            var virtualRadioOptions = selfNodePath.GetRecSetOfTopLevel(ConstraintConsts.VIRTUALRADIOOPTIONS)[0];
            IBoolField dgtlInConv6pt25 = virtualRadioOptions.GetField(ConstraintConsts.OPTIONS_CFS_DGTEMGR) as IBoolField;
            if (DeviceRelatedUtil.IsTahiti(vRadioModel))
            {
                if (RS_RGNID.Value == RS_RGNID_Lov.EMEA.Key)
                {
                    if (self.ChannelField_Applicable(new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25 }))
                    {
                        // When the option is set, this branch does not return. Control falls
                        // through to the Tonga test and ends at the final true unless that test
                        // also matches.
                        if (!dgtlInConv6pt25.Value)
                            return false;

                    }
                    else
                    {
                       return self.ChannelField_Applicable(new[] 
                         {CP_PERSTYPE_Lov.ANLGCONV, CP_PERSTYPE_Lov.CAPPLUSSYSCONV, CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV }); 
                    }
                }
                else
                {
                     return self.ChannelField_Applicable(new[] { CP_PERSTYPE_Lov.ANLGCONV });
                }
            }
            // Same decision as the EMEA branch above, applied to Tonga and TongaP whatever their
            // region.
            if (DeviceRelatedUtil.IsTonga(vRadioModel) || DeviceRelatedUtil.IsTongaP(vRadioModel))
            {
                if (self.ChannelField_Applicable(new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25 }))
                {
                    if (!dgtlInConv6pt25.Value)
                        return false;
                }
                else
                {
                    return self.ChannelField_Applicable(new[]
                        { CP_PERSTYPE_Lov.ANLGCONV, CP_PERSTYPE_Lov.CAPPLUSSYSCONV, CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV });
                }
            }

            return true;
        }

        /// <summary>
        /// Editable exactly when RC_DISABLEALLT in the first GeneralSettings record is false.
        /// Setting that flag locks this field.
        /// </summary>
        [HostNode("Editable", "CP_EMACKALERTEN")]
        [ReferSet("GeneralSettings")]
        public static bool CP_EMACKALERTEN_Editable(INode self)
        {
            bool isEditable = false;
            if ((self.GetRecSetOfTopLevel(ConstraintConsts.GENERALSETTINGS)[0].GetField(ConstraintConsts.RC_DISABLEALLT) as IBoolField).Value)
            {
                isEditable = false;
            }
            else
                isEditable = true;
            return isEditable;
        }

        /// <summary>
        /// Same inverse rule as above, keyed on RC_DISENLED: the busy LED flag can be edited only
        /// while that general setting is false.
        /// </summary>
        [HostNode("Editable", "CP_BUSYLEDEN")]
        [ReferSet("GeneralSettings")]
        public static bool CP_BUSYLEDEN_Editable(INode self)
        {
            bool isEditable = false;
            if ((self.GetRecSetOfTopLevel(ConstraintConsts.GENERALSETTINGS)[0].GetField(ConstraintConsts.RC_DISENLED) as IBoolField).Value)
            {
                isEditable = false;
            }
            else
                isEditable = true;
            return isEditable;
        }
        /// <summary>
        /// Visibility and applicability of the GPS revert channel, for both the channel and zone
        /// forms, equal the result of GetGPSCapable called with the flags true and false.
        /// </summary>
        [HostNode("Visible", "CP_GPSRVRTPERSIT")]
        [HostNode("Applicable", "CP_GPSRVRTPERSIT")]
        [HostNode("Applicable", "CP_GPSRVRTPERSIT_Zone")]
        [HostNode("Visible", "CP_GPSRVRTPERSIT_Zone")]
        [ReferSet("Radios")]
        [ProductCPVersion(Product = (ProductFamily)2)]
        public static bool GPSRevert_Mat_Visible(INode self)
            {
               if (DeviceRelatedUtil.GetGPSCapable(self, true, false))
                {
                    return true;
                }
               else
                {
                    return false;
                }                
            }

        /// <summary>
        /// Variant of the rule above with both GetGPSCapable flags false. It also shows the field
        /// when indoor location is enabled in the virtual options, even on a device that is not GPS
        /// capable.
        /// </summary>
        [HostNode("Visible", "CP_GPSRVRTPERSIT")]
        [HostNode("Applicable", "CP_GPSRVRTPERSIT")]
        [HostNode("Applicable", "CP_GPSRVRTPERSIT_Zone")]
        [HostNode("Visible", "CP_GPSRVRTPERSIT_Zone")]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioOptions")]
        [ProductCPVersion(Product = (ProductFamily)132)]
        public static bool GPSRevert_Par_Visible(INode self)
        {
            var GPS = DeviceRelatedUtil.GetGPSCapable(self, false, false);
            var indoor = self.CreateVirtualOptionsFields().IndoorLocationEnabled;
            if (GPS || indoor)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Base record validator for the GPS revert target. It adds nothing to the shared checks in
        /// Utility_GPSRevert_valid.
        /// </summary>
        [HostNode("Valid_Record", "CP_GPSRVRTPERSIT")]
        [ReferSet("ZoneItems")]
        public static bool GPSRevert_valid(INode self, IRecord refRec)
        {
            return Utility_GPSRevert_valid(self, refRec);
        }

        /// <summary>
        /// Shared checks on a zone item chosen as the GPS revert channel, run in order and stopping
        /// at the first failure. The ZP_PERSIT reference must point into the
        /// ConventionalPersonality set. If it has a selected record, that record's CP_PERSTYPE must
        /// be DGTLCONV6PT25 and its CP_RXONLYEN flag must be false. A reference with no selected
        /// record passes. For example, an analog channel fails at the type test and reports
        /// 202000402 without reaching the receive-only test.
        /// </summary>
        private static bool  Utility_GPSRevert_valid(INode self, IRecord refRec)
        {
            IRefField zp_persit = refRec.GetChild("ZP_PERSIT") as IRefField;
            if (zp_persit.CurReferSetType != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.ERR_GPSRevert_ZonePersit_SetType);
                return false;
            }
            // A correctly typed reference with nothing selected skips both channel checks and is
            // accepted.
            if (zp_persit.SelRecord != null)
            {
                IRecord persitRecord = zp_persit.SelRecord;
                if (((IListField)persitRecord.GetChild("CP_PERSTYPE")).Value != CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
                {
                    self.SendInvalidError((CPSErrorCodes)202000402);
                    return false;
                }
                if (((IBoolField)persitRecord.GetChild("CP_RXONLYEN")).Value == true)
                {
                    self.SendInvalidError((CPSErrorCodes)202000403);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the shared checks first. If they pass, it also rejects a selected channel whose
        /// CP_625EDMEN flag is true. A shared-check failure returns false here without a second
        /// error, because the helper has already reported one.
        /// </summary>
        [HostNode("Valid_Record", "CP_GPSRVRTPERSIT")]
        [ReferSet("ZoneItems")]
        [ProductCPVersion(Product = (ProductFamily)132)]
        public static bool GPSRevert_Par_valid(INode self, IRecord refRec)
        {
            if (Utility_GPSRevert_valid(self, refRec))
            {
                IRefField zp_persit = refRec.GetChild("ZP_PERSIT") as IRefField;
                if (zp_persit.SelRecord != null)
                {
                    IRecord persitRecord = zp_persit.SelRecord;
                    // Applies only when a record is selected. An empty selection that passed the
                    // shared checks stays valid.
                    if (((IBoolField)persitRecord.GetChild("CP_625EDMEN")).Value ==true)
                    {
                        self.SendInvalidError(CPSErrorCodes.ERR_GPSRevert_ChanNotALine_5_75);
                        return false;
                    }
                }
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Extends GPSRevert_Par_valid with an outbound trunk test. Errors therefore come in this
        /// order: reference set type, channel type, receive-only, CP_625EDMEN, and then trunk mode.
        /// </summary>
        [HostNode("Valid_Record", "CP_GPSRVRTPERSIT")]
        [ReferSet("ZoneItems")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = (ProductFamily)132)]
        public static bool GPSRevert_Mod_Par_valid(INode self, IRecord refRec)
        {
            if (GPSRevert_Par_valid(self, refRec))
            {
                IRefField zp_persit = refRec.GetChild("ZP_PERSIT") as IRefField;
                if (zp_persit.SelRecord != null)
                {
                    IRecord persitRecord = zp_persit.SelRecord;
                    var mvoField = persitRecord.GetChild("CP_OBTRUNKMODE") as IBoolField;
                    // The trunk flag counts only when MVOApplicable is true. A field that is set
                    // but not applicable does not block the channel.
                    if (mvoField.MVOApplicable && mvoField.Value == true)
                    {
                        self.SendInvalidError(CPSErrorCodes.ERR_GPSRevert_ChanNotSupport_OBTrunk);
                        return false;
                    }
                }
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Same outbound trunk test as the variant above, but built on GPSRevert_valid, so the
        /// CP_625EDMEN check is not part of this chain.
        /// </summary>
        [HostNode("Valid_Record", "CP_GPSRVRTPERSIT")]
        [ReferSet("ZoneItems")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = (ProductFamily)2)]
        public static bool GPSRevert_Mod_Mat_valid(INode self, IRecord refRec)
        {
            if (GPSRevert_valid(self, refRec))
            {
                IRefField zp_persit = refRec.GetChild("ZP_PERSIT") as IRefField;
                if (zp_persit.SelRecord != null)
                {
                    IRecord persitRecord = zp_persit.SelRecord;
                    var mvoField = persitRecord.GetChild("CP_OBTRUNKMODE") as IBoolField;
                    if (mvoField.MVOApplicable && mvoField.Value == true)
                    {
                        self.SendInvalidError(CPSErrorCodes.ERR_GPSRevert_ChanNotSupport_OBTrunk);
                        return false;
                    }
                }
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// The GPS revert channel can be edited when GPS_GPSEN is on in general settings or indoor
        /// location is enabled. With both off it stays read-only, whatever the device can do.
        /// </summary>
        [HostNode("Editable", "CP_GPSRVRTPERSIT")]
        [HostNode("Editable", "CP_GPSRVRTPERSIT_Zone")]
        [ReferSet("GeneralSettings")]
        [ReferSet("VirtualRadioOptions")]
        public static bool GPSRevert_Editable(INode self)
        {
            var gps_gpsen = (self.GetRecSetOfTopLevel(ConstraintConsts.GENERALSETTINGS)[0]
                .GetField("GPS_GPSEN") as IBoolField).Value;
            var indoor = self.CreateVirtualOptionsFields().IndoorLocationEnabled;
           
            if (gps_gpsen || indoor)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// On an 8M repeater, the RSSI threshold is hidden for linked CAP plus voice and linked CAP
        /// plus data channels. Every other repeater or radio, and any other channel type, gets the
        /// initial true.
        /// </summary>
        [HostNode("Applicable", "CP_MTSTFCCTP1RSSITHRSHD")]
        [HostNode("Visible", "CP_MTSTFCCTP1RSSITHRSHD")]
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = (ProductFamily)48)]
        public static bool RSSIThreshold_dBm_Rep_Visible(INode self)
        {
            var result = true;
            var radiosConfig = self.GetRecSetOfTopLevel(ConstraintConsts.RADIOS);
            var virtualRadioModelConfig = self.GetRecSetOfTopLevel("VirtualRadioModel");
            if (DeviceRelatedUtil.Is8MRepeater(radiosConfig, virtualRadioModelConfig))
                return !self.ChannelField_Applicable(new[] { CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV, CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV});
            return result;
        }
        /// <summary>
        /// Enhanced site connectivity can be edited for every repeater type except single site.
        /// </summary>
        [HostNode("Editable", "CP_MLTSTSLTEN")]
        [ReferSet("LinkEstablishment")]
        public static bool IPSiteConnect_CP_MLTSTSLTEN_Editable(INode self)
        {
            var repeaterTypeField = self.GetRecSetOfTopLevel(ConstraintConsts.LINKESTABLISHMENT)[0].GetField("MTST_REPEATERTYPE") as IListField;
            if (repeaterTypeField.Value == MTST_REPEATERTYPE_Lov.SINGLESITE.Key)
                return false;
            return true;
        }
        /// <summary>
        /// Works with the Editable rule above. It catches values that arrive without the editor,
        /// which the locked field does not block. With a single-site repeater, any input different
        /// from DefaultOriginal is rejected and an error is reported. With any other repeater type,
        /// every value is accepted.
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_MLTSTSLTEN")]
        [ReferSet("LinkEstablishment")]
        public static bool IPSiteConnect_CP_MLTSTSLTEN_valid(INode self, string inputValue)///The value will be kept as factory setting in the Enhanced Site connectivity when the repeater type is Single Site
        {
            // self is cast to IListField so DefaultOriginal can be compared with the incoming
            // value.
            var optionField = self as IListField;
            var repeaterTypeField = self.GetRecSetOfTopLevel(ConstraintConsts.LINKESTABLISHMENT)[0].GetField("MTST_REPEATERTYPE") as IListField;
            if (repeaterTypeField.Value == MTST_REPEATERTYPE_Lov.SINGLESITE.Key && inputValue != optionField.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.Copy_MLTSTSLT_Of_SingleSite_Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Visible when IP site connect is licensed. On a 32M repeater, a satellite receiver option
        /// is also enough.
        /// </summary>
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [HostNode("Applicable", "CP_MLTSTSLTEN")]
        [HostNode("Visible", "CP_MLTSTSLTEN")]
        [ProductCPVersion(Version = "13.01", Product = (ProductFamily)16)]
        [ProductCPVersion(Product = (ProductFamily)32)]
        public static bool IPSiteConnect_CP_MLTSTSLTEN_Visible(INode self)
        {
            var radiosConfig = self.GetRecSetOfTopLevel(ConstraintConsts.RADIOS);
            var virtualRadioModelConfig = self.GetRecSetOfTopLevel("VirtualRadioModel");
            var is32MRepeater = DeviceRelatedUtil.Is32MRepeater(radiosConfig, virtualRadioModelConfig);
            var virtualRadioOptionsConfig = self.GetRecSetOfTopLevel(ConstraintConsts.VIRTUALRADIOOPTIONS);
            var IPSITECON = virtualRadioOptionsConfig[0].GetChild(ConstraintConsts.OPTIONS_CFS_IPSITECON) as IBoolField;
            var SATELLITERECEIVER = virtualRadioOptionsConfig[0].GetChild(ConstraintConsts.OPTIONS_CFS_SATELLITERECEIVER) as IBoolField;
            var DGTLEMERGENCYMODE = virtualRadioOptionsConfig[0].GetChild(ConstraintConsts.OPTIONS_CFS_DGTEMGR) as IBoolField;
            // Example: a 32M repeater with IP site connect off and the satellite receiver on gets
            // true. A repeater of any other type with the same options gets false.
            if (is32MRepeater)
            {
                return IPSITECON.Value|| SATELLITERECEIVER.Value;
            }
            return IPSITECON.Value;
        }

        /// <summary>
        /// The messaging delay field depends on the channel type read from the parent record.
        /// Linked CAP plus data and voice channels always show it. DGTLCONV6PT25 and DMR3TRUNKING
        /// channels use the same option test as IPSiteConnect_CP_MLTSTSLTEN_Visible. Every other
        /// type hides it.
        /// </summary>
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [HostNode("Applicable", "CP_INTRPTMSGDLY_RPTR")]
        [HostNode("Visible", "CP_INTRPTMSGDLY_RPTR")]
        [ProductCPVersion(Version = "13.01", Product = (ProductFamily)16)]
        [ProductCPVersion(Product = (ProductFamily)32)]
        public static bool MessagingDelay_CP_INTRPTMSGDLY_RPTR_Visible(INode self)
        {
            var radiosConfig = self.GetRecSetOfTopLevel(ConstraintConsts.RADIOS);
            var virtualRadioModelConfig = self.GetRecSetOfTopLevel("VirtualRadioModel");
            var is32MRepeater = DeviceRelatedUtil.Is32MRepeater(radiosConfig, virtualRadioModelConfig);
            var virtualRadioOptionsConfig = self.GetRecSetOfTopLevel(ConstraintConsts.VIRTUALRADIOOPTIONS);
            var IPSITECON = virtualRadioOptionsConfig[0].GetChild("OPTIONS_CFS_IPSITECON") as IBoolField;
            var SATELLITERECEIVER = virtualRadioOptionsConfig[0].GetChild("OPTIONS_CFS_SATELLITERECEIVER") as IBoolField;
            // self.Parent is passed so the channel type comes from the record that owns this
            // field, not from the field itself.
            var data = FieldValueRelatedUtil.GetChannelType(self.Parent);
            if (data == CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key || data == CP_PERSTYPE_Lov.LINKEDCAPPLUSVOICECONV.Key)
                return true;
            if (data == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key || data == CP_PERSTYPE_Lov.DMR3TRUNKING.Key)
            {
                if (is32MRepeater)
                {
                    return IPSITECON.Value || SATELLITERECEIVER.Value;
                }
                return IPSITECON.Value;
            }
            return false;
        }
        /// <summary>
        /// Editable only when the sibling voice privacy flag is on and the system privacy type in
        /// Security is enhanced privacy. If either condition is off, the alias stays read-only.
        /// </summary>
        [HostNode("Editable", "CP_ENHCPRVCYIT")]
        [ReferSet("Security")]
        public static bool PrivacyAlias_Editable(INode self)
        {
            var privacySystemType = self.GetRecSetOfTopLevel("Security")[0].GetField(ConstraintConsts.RC_PRVCYSVCTP) as IListField;
            if ((self.GetSibling(ConstraintConsts.CP_VOICEPRIVACYEN) as IBoolField).Value &&
                privacySystemType.Value == RC_PRVCYSVCTP_Lov.ENHPRVCY.Key)
                return true;
            return false;
        }

        /// <summary>
        /// Visibility follows FD_ENHPRVCPB in the first Radios record.
        /// </summary>
        [HostNode("Applicable", "CP_ENHCPRVCYIT")]
        [HostNode("Visible", "CP_ENHCPRVCYIT")]
        [ReferSet("Radios")]
        public static bool PrivacyAlias_Visible(INode self)
        {
            return (self.GetRecSetOfTopLevel("Radios")[0].GetField("FD_ENHPRVCPB") as IBoolField).Value;
        }

        /// <summary>
        /// Catches a lone worker flag that is still true on a channel where LoneWorker_Edit would
        /// forbid editing it, such as one whose signaling changed after the flag was set. A false
        /// value is always valid.
        /// </summary>
        [HostNode("Valid", "CP_LONEWORKEN")]
        [ReferSet("SignalingSystems")]
        public static bool LoneWorker_Valid(INode self)
        {
            if(!LoneWorker_Edit(self) && (self as IBoolField).Value)
            {
                self.SendInvalidError(CPSErrorCodes.LoneWorker_Channel_5_Signaling_Type);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Locked only on a SELECT5 channel while the five-tone emergency alarm type in
        /// SignalingSystems is disabled. Every other channel type, or any enabled alarm type,
        /// leaves it editable.
        /// </summary>
        [HostNode("Editable", "CP_LONEWORKEN")]
        [ReferSet("SignalingSystems")]
        public static bool LoneWorker_Edit(INode self)
        {
             if(FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.SELECT5.Key &&
                ((self.GetRecSetOfTopLevel("SignalingSystems")[0].GetField(ConstraintConsts.RC_5TONEEMEERGENCYALARMTYPE) as IListField).Value ==
                RC_5TONEEMEERGENCYALARMTYPE_Lov.STR_DISABLED.Key))
             {
                 return false;
             }

             return true;
        }

        /// <summary>
        /// The voice announcement file can be chosen only when the announcement list exists and
        /// holds at least one item, and the announcement type is VA. The list set is declared
        /// optional, so a null list yields false. A missing type field skips that test.
        /// </summary>
        [HostNode("Editable", "CP_CVFNLITEM")]
        [ReferSet("VoiceAnnouncement")]
        [ReferSet("VoiceAnnouncementListItems", Optional = true)]
        public static bool VoiceAnnouncementFile_edit(INode self)
        {
            var _VoiceAnnouncement = self.GetRecSetOfTopLevel(ConstraintConsts.VOICEANNOUNCEMENT);
            var _VoiceAnnouncementListItems = _VoiceAnnouncement[0].GetChild(ConstraintConsts.VOICEANNOUNCEMENTLISTITEMS) as IRecSet;
            // Count() is LINQ over the record set. It gives false for an empty list, for example
            // zero files loaded.
            var reval = (_VoiceAnnouncementListItems != null && _VoiceAnnouncementListItems.Count() > 0);
            var field = _VoiceAnnouncement[0].GetField(ConstraintConsts.VAC_ANNOUNCEMENTTYPE) as IListField;
            if (field != null &&
                field.Value != VAC_ANNOUNCEMENTTYPE_Lov.VA.Key)
            {
                reval = false;
            }

            return reval;
        }

        /// <summary>
        /// The turn-off code cannot be edited when the transmit squelch type is CSQ or TPL, or when
        /// the channel is a satellite receiver. The squelch type is read from the sibling field in
        /// the same channel record.
        /// </summary>
        [ProductCPVersion(Product = (ProductFamily)48)]
        [HostNode("Editable", "CP_TOCEN")]
        [ReferSet("GeneralSettings")]
        [ReferSet("VirtualRadioModel")]
        public static bool DPLTurn_OffCode_Rep_Editable(INode self)
        {
            IListField txsqchty = self.GetSibling(ConstraintConsts.CP_TXSQCHTY) as IListField;
            if (txsqchty.Value == CP_TXSQCHTY_Lov.CSQ.Key || txsqchty.Value == CP_TXSQCHTY_Lov.TPL.Key || FieldValueRelatedUtil.IsSatelliteReceiver(self))
                return false;
            return true;
        }

        /// <summary>
        /// Range sections for the transmit frequency come from Utility_Frequency_MHz_Range with the
        /// flag false. The receive rule below calls it with true, so both fields share one range
        /// calculation.
        /// </summary>
        [HostNode("RangeSection", "CP_TXFREQ")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("Radios")]
        [ReferSet("ConventionalPersonality")]
        public static decimal[][] Frequency_MHz_Max(INode self)
        {
            return Utility_Frequency_MHz_Range(self, false);
        }
        /// <summary>
        /// Receive-frequency counterpart of Frequency_MHz_Max. It passes true to the same helper
        /// and declares the same referenced sets.
        /// </summary>
        [HostNode("RangeSection", "CP_RXFREQ")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("Radios")]
        [ReferSet("ConventionalPersonality")]
        public static decimal[][] Frequency_MHz_CP_RXFREQ_Max(INode self)
        {
            return Utility_Frequency_MHz_Range(self, true);
        }
    }
}
