/*
 * Supplies boolean rules that decide whether conventional-personality channel fields are editable,
 * visible, applicable or valid, for fields such as enhanced GPS, system controller mode, transmit
 * settings, man-down, emergency and privacy alias. Each static method is bound through HostNode
 * attributes to one or more field identifiers and a rule kind, and ReferSet and ProductCPVersion
 * attributes list the record sets it declares and the product families or versions it targets. A
 * rule takes the field node as self and reads sibling fields, the parent record or the first
 * record of named top-level record sets, then returns a bool. The Valid rules also report a CPS
 * error code through SendInvalidError before returning false, and several of them mirror the lock
 * condition of a matching Editable rule.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    [ConstraintSettingClass("ConventionalPersonality", ConstraintLevel.External)]
    public static partial class ConventionalPersonality_External
    {
        /// <summary>
        /// The GPS window size can be edited only when the radio is GPS capable and the sibling
        /// CP_SCHGPSEN switch on the same record is on.
        /// </summary>
        [HostNode("Editable", "CP_SCHGPSWDSZ")]
        [ReferSet("Radios")]
        [ProductCPVersion(Product = ProductFamily.Mission_Critical)]
        public static bool WindowsSize_Mat_Editable(INode self)
        {
            // Starts locked, so any failing part of the condition leaves the field read-only.
            bool editable = false;
            
            IBoolField gpsEn = self.GetSibling("CP_SCHGPSEN") as IBoolField;
            // The && short-circuits, so the sibling's value is read only after the capability
            // check passes; this family passes true to GetGPSCapable, while the Commercial and
            // Paradise visibility rules below pass false.
            if (DeviceRelatedUtil.GetGPSCapable(self, true) && gpsEn.Value)
            {
                editable = true;
            }

            return editable;
        }

        /// <summary>
        /// The controller mode can be edited only when the first LinkEstablishment record has
        /// MTST_REPEATERTYPE set to MSPEER; indexing [0] requires that set to hold at least one
        /// record.
        /// </summary>
        [HostNode("Editable", "CP_SYSTEMCONTROLLERMODE")]
        [ReferSet("LinkEstablishment")]
        [ProductCPVersion(Product = ProductFamily.LA_600)]
        public static bool SystemControllerMode_Editable(INode self)
        {
            bool editable = false;
            IRecord linkEsta = self.GetRecSetOfTopLevel("LinkEstablishment")[0];

            if ((linkEsta.GetField("MTST_REPEATERTYPE") as IListField).Value == MTST_REPEATERTYPE_Lov.MSPEER.Key)
            {
                editable = true;
            }

            return editable;
        }

        /// <summary>
        /// Validation counterpart of the editable rule above: with any repeater type other than
        /// MSPEER the field must keep its DefaultOriginal value.
        /// </summary>
        [HostNode("Valid", "CP_SYSTEMCONTROLLERMODE")]
        [ReferSet("LinkEstablishment")]
        [ProductCPVersion(Product = ProductFamily.LA_600)]
        public static bool SystemControllerMode_valid(INode self)
        {
            IBoolField field = self as IBoolField;
            IRecord linkEsta = self.GetRecSetOfTopLevel("LinkEstablishment")[0];

            // For example, with a non-MSPEER type and a value that differs from the default, the
            // error is sent and false returned; with MSPEER any value passes.
            if ((linkEsta.GetField("MTST_REPEATERTYPE") as IListField).Value != MTST_REPEATERTYPE_Lov.MSPEER.Key
                && field.Value != field.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.CP_INVALID_DEFAULT_SYSTEMCONTROLLERMODE);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Widearea flash size 
        /// </summary>
        [HostNode("Visible", "CP_LCPRPTDRWACEN")]
        [HostNode("Applicable", "CP_LCPRPTDRWACEN")]
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        public static bool WideArea_FlashSize_Visible(INode self)
        {
            // Visibility and applicability of CP_LCPRPTDRWACEN follow only from whether the Radios
            // and VirtualRadioModel sets describe a 32M repeater.
            IRecSet Radios = self.GetRecSetOfTopLevel("Radios");
            IRecSet VirtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel");

            return DeviceRelatedUtil.Is32MRepeater(Radios, VirtualRadioModel);
        }

        /// <summary>
        /// Commercial 05.00 to 06.00 rule: the GPS enable switch and window size are shown and
        /// applicable together whenever the radio is GPS capable, checked with false as the second
        /// argument.
        /// </summary>
        [HostNode("Visible", "CP_SCHGPSEN")]
        [HostNode("Applicable", "CP_SCHGPSEN")]
        [HostNode("Visible", "CP_SCHGPSWDSZ")]
        [HostNode("Applicable", "CP_SCHGPSWDSZ")]
        [ReferSet("Radios")]
        [ProductCPVersion(Product = ProductFamily.Commercial, Version = "05.00-06.00")]
        public static bool EnhancedGPS_Par_V0500TV0600_Visible(INode self)
        {
            return DeviceRelatedUtil.GetGPSCapable(self, false);
        }

        /// <summary>
        /// Mission-critical variant of the same four bindings; the only difference is passing true
        /// to GetGPSCapable.
        /// </summary>
        [HostNode("Visible", "CP_SCHGPSEN")]
        [HostNode("Applicable", "CP_SCHGPSEN")]
        [HostNode("Visible", "CP_SCHGPSWDSZ")]
        [HostNode("Applicable", "CP_SCHGPSWDSZ")]
        [ReferSet("Radios")]
        [ProductCPVersion(Product = ProductFamily.Mission_Critical)]
        public static bool EnhancedGPS_Mat_Visible(INode self)
        {
            return DeviceRelatedUtil.GetGPSCapable(self, true);
        }

        [HostNode("Visible", "CP_SCHGPSEN")]
        [HostNode("Applicable", "CP_SCHGPSEN")]
        [HostNode("Visible", "CP_SCHGPSWDSZ")]
        [HostNode("Applicable", "CP_SCHGPSWDSZ")]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.ASTRO_25_Enhanced_LA)]
        public static bool EnhancedGPS_Par_Visible(INode self)
        {
            // The initial value is always replaced by one of the two branches below.
            bool visible = false;

            // For Paradise non-Tahiti Plus variants, GPS configuration should be visible;
            // else GPS configuration visibility depends on GPS capability
            if (DeviceRelatedUtil.IsParadiseNonTahitiPlus(self.GetRecSetOfTopLevel("VirtualRadioModel")[0]))
            {
                visible = true;
            }
            else
            {
                visible = DeviceRelatedUtil.GetGPSCapable(self, false);
            }

            return visible;
        }

        /// <summary>
        /// Slot 1 window size
        /// </summary>
        [HostNode("Visible", "CP_S1SCHGPSWDSZ")]
        [HostNode("Applicable", "CP_S1SCHGPSWDSZ")]
        [HostNode("Visible", "CP_S2SCHGPSWDSZ")]
        [HostNode("Applicable", "CP_S2SCHGPSWDSZ")]
        [ReferSet("Radios")]
        [ReferSet("DeviceInfo")]
        [ReferSet("VirtualRadioModel")]
        public static bool Slot1WindowsSize_Visible(INode self)
        {
            // Shared by the slot 1 and slot 2 window sizes, which are hidden only on an 8M
            // repeater channel of type LINKEDCAPPLUSDATACONV; all other cases stay visible.
            IRecSet Radios = self.GetRecSetOfTopLevel("Radios");
            IRecSet VirtualRadioModel = self.GetRecSetOfTopLevel("VirtualRadioModel");
            // The repeater check runs before the channel type is examined, so it is evaluated even
            // for channels whose type makes it irrelevant.
            bool Is8MRepeater = DeviceRelatedUtil.Is8MRepeater(Radios, VirtualRadioModel);

            // The channel type is taken from the parent record that holds this field, not from the
            // field itself.
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV.Key && Is8MRepeater)
            {
                return false;
            }

            return true;
        }
        
        #region Astro SCS
        #region Commercial Phoenix
        /// <summary>
        /// The channel GPS switch stays editable unless the global GPS_GPSEN field is applicable
        /// and off; if GPS_GPSEN is not applicable the channel switch stays editable whatever its
        /// value.
        /// </summary>
        [HostNode("Editable", "CP_SCHGPSEN")]
        [ReferSet("GeneralSettings")]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioOptions")]
        [ProductCPVersion(Product = ProductFamily.Commercial, Version = "05.00-06.00")]
        [ProductCPVersion(Product = ProductFamily.Mission_Critical)]
        public static bool EnhancedGPS_Editable(INode self)
        {
            // Starts editable, the reverse of the GPS window size rule, so only the one blocking
            // case needs testing.
            bool editable = true;

            IRecord generalSettings = self.GetRecSetOfTopLevel("GeneralSettings")[0];
            IBoolField gpsEn = generalSettings.GetField("GPS_GPSEN") as IBoolField;
            if (gpsEn.MVOApplicable && !gpsEn.Value)
            {
                editable = false;
            }

            return editable;
        }
        #endregion

        #region Parklane
        /// <summary>
        /// One rule covers eleven transmit and copy related fields: they are editable only when the
        /// voting mode is NORMAL_REPEATER or DIGITAL_VOTER. Some of these fields are also targeted
        /// by other Editable rules in this class.
        /// </summary>
        [HostNode("Editable", "CP_TXPWR")]
        [HostNode("Editable", "CP_TOT")]
        [HostNode("Editable", "CP_TXFREQ")]
        [HostNode("Editable", "CP_TXSQCHTY")]
        [HostNode("Editable", "CP_TXTDPLCD")]
        [HostNode("Editable", "CP_TXDPLINV")]
        [HostNode("Editable", "CP_TXTTPLFREQ")]
        [HostNode("Editable", "CP_TXTPLCODE")]
        [HostNode("Editable", "CP_TXREFFREQ")]
        [HostNode("Editable", "CP_TOCEN")]
        [HostNode("Editable", "CP_REVBURST")]
        [ReferSet("GeneralSettings")]
        public static bool ConventionalPersonalityCopyandTX_Editable(INode self)
        {
            bool editable = true;

            IRecord generalSettings = self.GetRecSetOfTopLevel("GeneralSettings")[0];
            IListField votingMode = generalSettings.GetField("BR_VOTINGMODE") as IListField;
            // Any other voting mode value, including ones added later to the list, locks all
            // eleven fields.
            if (votingMode.Value != BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key && votingMode.Value != BR_VOTINGMODE_Lov.DIGITAL_VOTER.Key)
            {
                editable = false;
            }
            return editable;
        }
        #endregion

        #region Astro SCS
        /// <summary>
        /// Validates CP_REVBURST against the voting mode used by the editable rule above; outside
        /// NORMAL_REPEATER and DIGITAL_VOTER only the default value is accepted.
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_REVBURST")]
        [ReferSet("GeneralSettings")]
        [ProductCPVersion(Product = ProductFamily.Mission_Critical)]
        [ProductCPVersion(Product = ProductFamily.LA_UHF)]
        [ProductCPVersion(Product = ProductFamily.LA_700)]
        public static bool TPLReverseBurst_Valid(INode self, string inputValue)
        {
            IRecord generalSettings = self.GetRecSetOfTopLevel("GeneralSettings")[0];
            IListField field = self as IListField;
            IListField votingMode = generalSettings.GetField("BR_VOTINGMODE") as IListField;

            //NORMAL_REPEATER DIGITAL_VOTER
            if (votingMode.Value != BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key && votingMode.Value != BR_VOTINGMODE_Lov.DIGITAL_VOTER.Key
                && inputValue != field.DefaultOriginal)
            {
                self.SendInvalidError(CPSErrorCodes.CP_INVALID_DEFAULT_TPLREVERSEBURST);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The man-down profile is locked only when all three hold: the channel type is SELECT5,
        /// the 5-tone emergency alarm type is applicable, and that alarm type is STR_DISABLED.
        /// </summary>
        [HostNode("Editable", "CP_MANDOWNPROFILEITEM")]
        [ReferSet("SignalingSystems")]
        [ReferSet("VirtualRadioOptions")]
        public static bool MandownProfile_Editable(INode self)
        {
            IRecord signalingSystems = self.GetRecSetOfTopLevel("SignalingSystems")[0];
            IListField fivetone5emergencyalarmtype = signalingSystems.GetField("RC_5TONEEMEERGENCYALARMTYPE") as IListField;
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.SELECT5.Key
                && fivetone5emergencyalarmtype.MVOApplicable
                && fivetone5emergencyalarmtype.Value == RC_5TONEEMEERGENCYALARMTYPE_Lov.STR_DISABLED.Key
             )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the same three-part condition as MandownProfile_Editable, so a profile that
        /// could not be chosen there is reported with CP_INVALID_MANDOWNPROFILE.
        /// </summary>
        [HostNode("Valid_Record", "CP_MANDOWNPROFILEITEM")]
        [ReferSet("SignalingSystems")]
        [ReferSet("MandownProfiles", Optional = true)]
        [ReferSet("VirtualRadioOptions")]
        public static bool MandownProfile_valid(INode self, IRecord refRecord)
        {
            IRecord signalingSystems = self.GetRecSetOfTopLevel("SignalingSystems")[0];
            IListField fivetone5emergencyalarmtype = signalingSystems.GetField("RC_5TONEEMEERGENCYALARMTYPE") as IListField;
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.SELECT5.Key
                && fivetone5emergencyalarmtype.MVOApplicable
                && fivetone5emergencyalarmtype.Value == RC_5TONEEMEERGENCYALARMTYPE_Lov.STR_DISABLED.Key)
            {
                self.SendInvalidError(CPSErrorCodes.CP_INVALID_MANDOWNPROFILE);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The emergency fields listed here are hidden on 6.25k digital channels unless the digital
        /// emergency option OPTIONS_CFS_DGTEMGR is on; every other channel type keeps them visible.
        /// </summary>
        [HostNode("Applicable", "CP_EMSYSIT")]
        [HostNode("Visible", "CP_EMSYSIT")]
        [HostNode("Applicable", "CP_EMACKEN")]
        [HostNode("Visible", "CP_EMACKEN")]
        [HostNode("Applicable", "CP_EMALRMINDEN")]
        [HostNode("Visible", "CP_EMALRMINDEN")]
        [HostNode("Applicable", "CP_EMCALINDEN")]
        [HostNode("Visible", "CP_EMCALINDEN")]
        [HostNode("Applicable", "CP_LONEWORKEN")]
        [HostNode("Visible", "CP_LONEWORKEN")]
        [ReferSet("VirtualRadioOptions")]
        [ProductCPVersion(Product = ProductFamily.ASTRO_25_Enhanced_LA)]
        public static bool EmergencySystem_Visible(INode self)
        {
            IRecord options = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];

            // The option is read with a direct cast, so a non-boolean field raises
            // InvalidCastException instead of producing null.
            if (FieldValueRelatedUtil.ChannelField_Applicable(self, new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25 }) &&
                !((IBoolField)options.GetField("OPTIONS_CFS_DGTEMGR")).Value)
            {
                //not visible for digital 6.25k
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applies the same 6.25k digital and digital emergency option test to the man-down profile
        /// item.
        /// </summary>
        [HostNode("Applicable", "CP_MANDOWNPROFILEITEM")]
        [HostNode("Visible", "CP_MANDOWNPROFILEITEM")]
        [ReferSet("VirtualRadioOptions")]
        [ProductCPVersion(Product = ProductFamily.ASTRO_25_Enhanced_LA)]
        public static bool EmergencySystem_MD_Visible(INode self)
        {
            IRecord options = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];

            if (FieldValueRelatedUtil.ChannelField_Applicable(self, new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25 }) &&
                !((IBoolField)options.GetField("OPTIONS_CFS_DGTEMGR")).Value)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Both messaging delay fields are hidden on 6.25k digital channels only when neither IP
        /// site connect nor the satellite receiver option is on.
        /// </summary>
        [HostNode("Applicable", "CP_INTRPTMSGDLY")]
        [HostNode("Visible", "CP_INTRPTMSGDLY")]
        [HostNode("Applicable", "CP_INTRPTMSGDLY_RPTR")]
        [HostNode("Visible", "CP_INTRPTMSGDLY_RPTR")]
        [ReferSet("VirtualRadioOptions")]
        public static bool MessagingDelay_ms_Visible(INode self)
        {
            IRecord options = self.GetRecSetOfTopLevel("VirtualRadioOptions")[0];

            IBoolField ipsitecon = (IBoolField)options.GetField("OPTIONS_CFS_IPSITECON");
            IBoolField satellite = (IBoolField)options.GetField("OPTIONS_CFS_SATELLITERECEIVER");

            // For example, a 6.25k digital channel with only the satellite receiver option on
            // still shows the delay, because one enabled option is enough.
            if (FieldValueRelatedUtil.ChannelField_Applicable(self, new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25 }) &&
                !ipsitecon.Value && !satellite.Value)
            {
                //not visible for digital 6.25k 
                return false;
            }

            return true;
        }
        #endregion

        #region Astro 25
        /// <summary>
        /// The AES alias can be edited only in the cases below; when the privacy service type is
        /// applicable, both the radio's capability and the selected service type are checked.
        /// </summary>
        [HostNode("Editable", "CP_AESPRVCYIT")]
        [ReferSet("Security")]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioOptions")]
        public static bool AESAlias_Editable(INode self)
        {
            bool editable = false;
            IRecord security = self.GetRecSetOfTopLevel("Security")[0];
            IListField privacyServiceType = security.GetField("RC_PRVCYSVCTP") as IListField;

            IRecord cnvtionalPersRadio = self.GetRecSetOfTopLevel("Radios")[0];
            IBoolField cnvtionalPersRadio_FD_ENHPRVCPB = cnvtionalPersRadio.GetField("FD_ENHPRVCPB") as IBoolField;
            IBoolField cnvtionalPersRadio_FD_PRVCPB = cnvtionalPersRadio.GetField("FD_PRVCPB") as IBoolField;

            if (privacyServiceType.MVOApplicable)
            {
                // Needs either privacy capability flag on the first Radios record and a service
                // type of NONE or ENHPRVCY; a capable radio with any other type stays locked.
                if ((cnvtionalPersRadio_FD_ENHPRVCPB.Value || cnvtionalPersRadio_FD_PRVCPB.Value)
                    && (privacyServiceType.Value == RC_PRVCYSVCTP_Lov.NONE.Key
                    || privacyServiceType.Value == RC_PRVCYSVCTP_Lov.ENHPRVCY.Key))
                {
                    editable = true;
                }
            }
            else // for no-.mrc file
            {
                editable = true;
            }

            return editable;
        }

        /// <summary>
        /// The transmit DPL code and inversion follow the sibling squelch type: CSQ or TPL lock
        /// them, DPL unlocks them except on a satellite receiver, and any other squelch value
        /// leaves them editable.
        /// </summary>
        [HostNode("Editable", "CP_TXTDPLCD")]
        [HostNode("Editable", "CP_TXDPLINV")]
        [ProductCPVersion(Product = ProductFamily.LA_UHF, Version = "13.00")]
        [ProductCPVersion(Product = ProductFamily.LA_700)]
        [ReferSet("GeneralSettings")]
        [ReferSet("VirtualRadioModel")]
        public static bool DPLCode_Octal_Rep_Editable(INode self)
        {
            bool editable = true;

            INode siblingField = self.GetSibling("CP_TXSQCHTY");
            // The direct cast requires the CP_TXSQCHTY sibling to be a list field.
            IListField txsqchty = (IListField)siblingField;

            if (txsqchty.Value == CP_TXSQCHTY_Lov.CSQ.Key || txsqchty.Value == CP_TXSQCHTY_Lov.TPL.Key)
            {
                editable = false;
            }
            else if (txsqchty.Value == CP_TXSQCHTY_Lov.DPL.Key)
            {
                if (FieldValueRelatedUtil.IsSatelliteReceiver(self))
                {
                    editable = false;
                }
                else
                {
                    editable = true;
                }
            }

            return editable;
        }

        /// <summary>
        /// The TPL frequency can be edited exactly when the channel is not a satellite receiver.
        /// </summary>
        [HostNode("Editable", "CP_TXTTPLFREQ")]
        [ReferSet("GeneralSettings")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.LA_600)]
        public static bool TPLFrequency_Hz_Rep_Editable(INode self)
        {
            bool editable = true;

            if (FieldValueRelatedUtil.IsSatelliteReceiver(self))
            {
                editable = false;
            }
            else
            {
                editable = true;
            }

            return editable;
        }
        #endregion
        #endregion

        #region GarleVik SCS
        #region GARLEVIK CPSSCS Multikey Parklane(GízaLite)
        /// <summary>
        /// Emergency acknowledge and alarm indication visibility depends on the model. Tahiti hides
        /// them outside EMEA on 6.25k digital or Capacity Plus system channels; Tonga and TongaP
        /// show them only on those channel types plus analog; other models always show them.
        /// </summary>
        [HostNode("Applicable", "CP_EMACKEN")]
        [HostNode("Applicable", "CP_EMALRMINDEN")]
        [HostNode("Visible", "CP_EMACKEN")]
        [HostNode("Visible", "CP_EMALRMINDEN")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.LA_GLITE)]
        public static bool EmergencyAlarmAck_ParLgt_Visible(INode self)
        {
            IRecord deviceInfo = self.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            // Tahiti is tested first, so a model matching both the Tahiti and Tonga checks follows
            // the Tahiti branch.
            bool mIsTahiti = DeviceRelatedUtil.IsTahiti(deviceInfo);
            bool mIsTonga = DeviceRelatedUtil.IsTonga(deviceInfo) || DeviceRelatedUtil.IsTongaP(deviceInfo);
            // The region field is taken from the VirtualRadioModel record and is used only in the
            // Tahiti branch.
            IListField RS_RGNID = deviceInfo.GetField("RS_RGNID") as IListField;

            if (mIsTahiti)
            {
                bool condition_1 = FieldValueRelatedUtil.ChannelField_Applicable(self, new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25, CP_PERSTYPE_Lov.CAPPLUSSYSCONV, CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV });
                if ((RS_RGNID.Value != RS_RGNID_Lov.EMEA.Key) && condition_1)
                {
                    return false;
                }
            }
            else if (mIsTonga)
            {
                // For Tonga models the applicability result is returned as is, so a channel type
                // outside the four listed hides the fields.
                return FieldValueRelatedUtil.ChannelField_Applicable(self, 
                    new[] { CP_PERSTYPE_Lov.ANLGCONV, CP_PERSTYPE_Lov.DGTLCONV6PT25, CP_PERSTYPE_Lov.CAPPLUSSYSCONV, CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV });
            }

            return true;
        }
        #endregion
        #endregion


    }
}
