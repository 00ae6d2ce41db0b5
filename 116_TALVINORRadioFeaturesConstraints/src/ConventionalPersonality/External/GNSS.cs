/*
 * Channel-level rules that tie talkaround, the scheduled GPS window size and the GPS revert
 * settings to the radio's GPS capability and the channel's CP_SCHGPSEN flag. Several rules come in
 * pairs that differ only in the product family named in their ProductCPVersion attributes and in
 * the first argument they pass to GetGPSCapable: false for the Paradise variants, true for
 * Matisse. Each talkaround Valid rule calls its own family's Edit rule, so editability and
 * validity stay in step. On a digital channel, talkaround becomes non-editable under the same
 * condition that makes the window size editable. GPSRevert_Valid separately checks the channel
 * that a zone item's revert reference points to.
 */
using System;
using Pritatro.Common.LegacyCustomException;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External
{
    /// <summary>
    /// For GPS
    /// </summary>
    [ConstraintSettingClass(ConstraintDocumentType.ConventionalPersonality, ConstraintLevel.Channel)]
    public static class Gnss
    {
        #region Allow_Talkaround

        /// <summary>
        /// Virtual_CPS_ConPers_Talkaround
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(NodeAction.Valid, NodeName.CP_TALKAROUNDEN), ProductCPVersion(Product = ProductFamily.ParadiseFamily), ReferSet(REF_SET.Radios)]
        public static bool AllowTalkaround_Par_Valid(INode self)
        {
            // Fails only when the field is locked and still set; a cleared flag on a locked field
            // passes.
            var selfBoolField = self.Cast<IBoolField>();
            if (!AllowTalkaround_Par_Edit(self) && selfBoolField.Value)
            {
                self.SendInvalidError(CPSErrorCodes.TalkaroundEnabled);
                return false;
            }
            return true;
        }

        [HostNode(NodeAction.Valid, NodeName.CP_TALKAROUNDEN), ProductCPVersion(Product = ProductFamily.Matisse), ReferSet(REF_SET.Radios)]
        public static bool AllowTalkaround_Mat_Valid(INode self)
        {
            var selfBoolField = self.Cast<IBoolField>();
            // Same check as the Paradise rule, but tied to the Matisse editability rule and
            // reporting a different error code.
            if (!AllowTalkaround_Mat_Edit(self) && selfBoolField.Value)
            {
                self.SendInvalidError(CPSErrorCodes.TalkaroundEnabled2);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Virtual_CPS_ConPers_Talkaround
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(NodeAction.Editable, NodeName.CP_TALKAROUNDEN), ProductCPVersion(Product = ProductFamily.Paradise, Version = "01.00.00-08.02.99"), ProductCPVersion(Product = ProductFamily.Azure), ReferSet(REF_SET.Radios)]
        public static bool AllowTalkaround_Par_Edit(INode self)
        {
            // Outside digital channels talkaround stays editable. On a digital channel it is
            // locked once the radio is GPS-capable and CP_SCHGPSEN on the same channel is set.
            if ((self.Cast<IField>()).IsInDigitalChannel())
            {
                IBoolField schGpsEn = self.GetSiblingNotNull<IBoolField>(NodeName.CP_SCHGPSEN);
                if (self.GetGPSCapable(false, false) && schGpsEn.Value)
                {
                    return false;
                }
            }
            return true;
        }

        [HostNode(NodeAction.Editable, NodeName.CP_TALKAROUNDEN), ProductCPVersion(Product = ProductFamily.Matisse), ReferSet(REF_SET.Radios)]
        public static bool AllowTalkaround_Mat_Edit(INode self)
        {
            if ((self.Cast<IField>()).IsInDigitalChannel())
            {
                IBoolField schGpsEn = self.GetSiblingNotNull<IBoolField>(NodeName.CP_SCHGPSEN);
                // Differs from the Paradise rule only in passing true as the first GetGPSCapable
                // argument.
                if (self.GetGPSCapable(true, false) && schGpsEn.Value)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Window_Size

        /// <summary>
        /// Virtual_CPS_ConPers_WindowsSize
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(NodeAction.Editable, NodeName.CP_SCHGPSWDSZ), ReferSet(REF_SET.Radios), ProductCPVersion(Product = ProductFamily.Paradise, Version = "05.00-06.00")]
        public static bool WindowsSize_Par_V0500TV0600_Editable(INode self)
        {
            // Starts false, so the window size stays locked unless the radio is GPS-capable and
            // CP_SCHGPSEN is set; no channel-type check is made here.
            bool ret = false;
            IBoolField schGpsEn = self.GetSiblingNotNull<IBoolField>(NodeName.CP_SCHGPSEN);
            if (self.GetGPSCapable(false, false) && schGpsEn.Value)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Virtual_CPS_ConPers_WindowsSize
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(NodeAction.Editable, NodeName.CP_SCHGPSWDSZ), ReferSet(REF_SET.Radios), ProductCPVersion(Product = ProductFamily.Matisse)]
        public static bool WindowsSize_Mat_Editable(INode self)
        {
            bool ret = false;
            IBoolField schGpsEn = self.GetSiblingNotNull<IBoolField>(NodeName.CP_SCHGPSEN);
            // Matisse variant of the same condition, passing true as the first GetGPSCapable
            // argument.
            if (self.GetGPSCapable(true, false) && schGpsEn.Value)
            {
                ret = true;
            }
            return ret;
        }

        #endregion

        #region Enhanced_GPS

        /// <summary>
        /// Virtual_CMD_ConPers_ConvChannle_GPS
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(NodeAction.Visible, NodeName.CP_SCHGPSEN),
         HostNode(NodeAction.Applicable, NodeName.CP_SCHGPSEN),
         HostNode(NodeAction.Visible, NodeName.CP_SCHGPSWDSZ),
         HostNode(NodeAction.Applicable, NodeName.CP_SCHGPSWDSZ),
         ReferSet(REF_SET.Radios),
         ProductCPVersion(Product = ProductFamily.Paradise, Version = "05.00-06.00")]
        public static bool EnhancedGPS_Par_V0500TV0600_Visible(INode self)
        {
            // One method answers both visibility and applicability for CP_SCHGPSEN and
            // CP_SCHGPSWDSZ, so the two fields appear or disappear together.
            return self.GetGPSCapable(false, false);
        }

        /// <summary>
        /// Virtual_CMD_ConPers_ConvChannle_GPS
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>        
        [HostNode(NodeAction.Visible, NodeName.CP_SCHGPSEN),
         HostNode(NodeAction.Applicable, NodeName.CP_SCHGPSEN),
         HostNode(NodeAction.Visible, NodeName.CP_SCHGPSWDSZ),
         HostNode(NodeAction.Applicable, NodeName.CP_SCHGPSWDSZ),
         ReferSet(REF_SET.Radios),
         ProductCPVersion(Product = ProductFamily.Matisse)]
        public static bool EnhancedGPS_Mat_Visible(INode self)
        {
            return self.GetGPSCapable(true, false);
        }

        /// <summary>
        /// Virtual_CMD_ConPers_ChannelGPS_Rever
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>                
        [HostNode(NodeAction.Visible, NodeName.CP_GPSRVRTPERSIT),
         HostNode(NodeAction.Applicable, NodeName.CP_GPSRVRTPERSIT),
         HostNode(NodeAction.Applicable, NodeName.CP_GPSRVRTPERSIT_Zone),
         HostNode(NodeAction.Visible, NodeName.CP_GPSRVRTPERSIT_Zone),
         ReferSet(REF_SET.Radios),
         ProductCPVersion(Product = ProductFamily.Matisse)]
        public static bool GPSRevert_Mat_Visible(INode self)
        {
            // The plain and zone revert persistence fields share this single Matisse
            // GPS-capability check.
            return self.GetGPSCapable(true, false);
        }

        /// <summary>
        /// Virtual_CMD_ConPers_ConvChannle_GPS_Par
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>        
        [HostNode(NodeAction.Visible, NodeName.CP_SCHGPSEN),
         HostNode(NodeAction.Applicable, NodeName.CP_SCHGPSEN),
         HostNode(NodeAction.Visible, NodeName.CP_SCHGPSWDSZ),
         HostNode(NodeAction.Applicable, NodeName.CP_SCHGPSWDSZ),
         ReferSet(REF_SET.Radios), ReferSet(REF_SET.VirtualRadioModel), ReferSet(REF_SET.VirtualRadioOptions),
         ProductCPVersion(Product = ProductFamily.ParadiseFamily)]
        public static bool EnhancedGPS_Par_Visible(INode self)
        {
            bool ret;

            // Model checks are ordered. A Rajang model uses IsGpsEnabled even if it would also
            // match a later check. Paradise non-Tahiti-Plus or Prime models show the fields
            // unconditionally, without consulting GPS capability.
            IRecord virtualRadiosRecord = self.GetVirtualRadioModelSet();
            if (virtualRadiosRecord.IsRajang())
            {
                ret = self.IsGpsEnabled();
            }
            else if (virtualRadiosRecord.IsParadiseNonTahitiPlus() || virtualRadiosRecord.IsParadisePrime())
            {
                ret = true;
            }
            else
            {
                ret = self.GetGPSCapable(false, false);
            }

            return ret;
        }

        /// <summary>
        /// Virtual_CMD_ConPers_ChannelGPS_Rever_Paradise
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>        
        [HostNode(NodeAction.Visible, NodeName.CP_GPSRVRTPERSIT),
         HostNode(NodeAction.Applicable, NodeName.CP_GPSRVRTPERSIT),
         HostNode(NodeAction.Applicable, NodeName.CP_GPSRVRTPERSIT_Zone),
         HostNode(NodeAction.Visible, NodeName.CP_GPSRVRTPERSIT_Zone),
         ReferSet(REF_SET.Radios), ReferSet(REF_SET.VirtualRadioOptions),
         ProductCPVersion(Product = ProductFamily.ParadiseFamily)]
        public static bool GPSRevert_Par_Visible(INode self)
        {
            // Both values are computed before they are combined, so the virtual options fields are
            // created even when the radio is GPS-capable; either source is enough to show the
            // revert fields.
            bool retGPS = self.GetGPSCapable(false, false);
            bool retIndoor = self.CreateVirtualOptionsFields().IndoorLocationEnabled;

            return retGPS || retIndoor;
        }


        /// <summary>
        /// Virtual_CMD_ConPers_ConvChannle_GPS_Editable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>        
        [HostNode(NodeAction.Editable, NodeName.CP_SCHGPSEN),
         ReferSet(REF_SET.GeneralSettings), ReferSet(REF_SET.Radios),
         ProductCPVersion(Product = ProductFamily.Paradise, Version = "05.00-06.00"), ProductCPVersion(Product = ProductFamily.Matisse),
        ReferSet(REF_SET.VirtualRadioOptions)]
        public static bool EnhancedGPS_Editable(INode self)
        {
            // Editability depends on the general-settings GNSS switch rather than on radio
            // capability, with true passed to GnssEnabled; the revert rule below passes false.
            return self.CreateGeneralSettingsFields().GnssEnabled(true);
        }

        /// <summary>
        /// Virtual_CMD_ConPers_ChannelGPS_Rever_Editable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>        
        [HostNode(NodeAction.Editable, NodeName.CP_GPSRVRTPERSIT),
        HostNode(NodeAction.Editable, NodeName.CP_GPSRVRTPERSIT_Zone),
        ReferSet(REF_SET.GeneralSettings),
        ReferSet(REF_SET.VirtualRadioOptions)]
        public static bool GPSRevert_Editable(INode self)
        {
            // Indoor location also unlocks the revert fields, matching GPSRevert_Par_Visible,
            // which shows them for indoor location as well.
            return self.CreateGeneralSettingsFields().GnssEnabled(false) || self.CreateVirtualOptionsFields().IndoorLocationEnabled;
        }

        [HostNode(NodeAction.Valid_Record, NodeName.CP_GPSRVRTPERSIT), ReferSet(REF_SET.ZoneItems)]
        public static bool GPSRevert_Valid(INode self, IRecord refRec)
        {
            // refRec is the zone item whose ZP_PERSIT reference is checked. A reference to any set
            // other than ConventionalPersonality is rejected before the selected record is looked
            // at.
            var reverseMode = refRec.GetChildNotNull<IRefField>(NodeName.ZP_PERSIT);
            if (reverseMode.CurReferSetType != "ConventionalPersonality")
            {
                self.SendInvalidError(CPSErrorCodes.GPSRervertModeReference);
                return false;
            }
            else
            {
                // An empty selection passes. Otherwise the target channel must be digital, must
                // not be receive-only and must not be in OBT trunk mode, checked in that order so
                // that only the first failure is reported.
                var selectedReverseMode = reverseMode.SelRecord;
                if (selectedReverseMode != null)
                {
                    if (!selectedReverseMode.IsDigitalChannel())
                    {
                        self.SendInvalidError(CPSErrorCodes.GPSRevertModeRefernceMustBeDigitalChannel);
                        return false;
                    }

                    if (selectedReverseMode.GetChildNotNull<IBoolField>(NodeName.CP_RXONLYEN).IsBoolFieldEnabled())
                    {
                        self.SendInvalidError(CPSErrorCodes.GPSRevertModeRefernceMustBeTxOnly);
                        return false;
                    }

                    if (selectedReverseMode.GetChildNotNull<IBoolField>(NodeName.CP_OBTRUNKMODE).IsBoolFieldEnabled())
                    {
                        self.SendInvalidError(CPSErrorCodes.GPSRevertModeRefernceCannotBeOBTMode);
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
