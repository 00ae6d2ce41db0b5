/*
 * Constraint callbacks for a radio's conventional personality settings. Each public static method
 * is bound by its HostNode attributes to a constraint kind (Editable, Valid, Valid_Record,
 * Valid_ItemValue, PreCheck4SetValue, Visible or Applicable) on one or more named fields, and
 * ReferSet names the reference sets it reads. A method gets the current node, reads sibling fields
 * and the channel type of the parent, and returns a bool. No state is shared, so the methods can
 * run in any order. Most follow one rule: when the channel type is DGTLCONV6PT25 and the
 * CP_OBTRUNKMODE sibling is MVOApplicable and true, the Editable check locks the field and the
 * matching Valid check rejects a non-default or enabled value through SendInvalidError.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Collections.Generic;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    public static partial class ConventionalPersonality_External
    {
        #region Emergency Alarm and Call Indicator 

        /// <summary>
        /// CP_EMALRMINDEN editable constraint check
        /// </summary>
        [HostNode("Editable", "CP_EMALRMINDEN")]
        [HostNode("Editable", "CP_EMCALINDEN")]
        [ReferSet("VirtualRadioModel")]
        public static bool EmergencyAlarmIndication_Editable( INode self )
        {
            // Both CP_EMALRMINDEN and CP_EMCALINDEN share this lock. Example: channel type
            // DGTLCONV6PT25 with trunking applicable and true returns false, so both fields become
            // read-only. Any other channel type, or trunking off or not applicable, leaves them
            // editable.
            var trunking = self.GetSibling("CP_OBTRUNKMODE") as IBoolField;

            // The && chain stops at the first false term, so GetChannelType on the parent is only
            // called when the trunking field is applicable.
            if (trunking.MVOApplicable && FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && trunking.Value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// CP_EMALRMINDEN valid constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "CP_EMALRMINDEN")]
        [ReferSet("VirtualRadioModel")]
        public static bool EmergencyAlarmIndication_valid( INode self )
        {
            var trunking = self.GetSibling("CP_OBTRUNKMODE") as IBoolField;

            // Under the same lock conditions, a value is only rejected when it differs from
            // DefaultOriginal. A field left at its default stays valid even while it is locked, so
            // the Editable and Valid checks agree.
            if (trunking.MVOApplicable && FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && trunking.Value && ((self as IBoolField).Value != (self as IBoolField).DefaultOriginal))
            {
                // The error is reported on this node before returning false. The alarm and call
                // validators differ only in the error code they send.
                self.SendInvalidError(CPSErrorCodes.OnlyOneEmergencyAlarmSupported);
                return false;
            }
            return true;
        }

        /// <summary>
        /// CP_EMCALINDEN valid constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "CP_EMCALINDEN")]
        [ReferSet("VirtualRadioModel")]
        public static bool EmergencyCallIndication_valid(INode self)
        {
            var trunking = self.GetSibling("CP_OBTRUNKMODE") as IBoolField;

            // Same conditions as EmergencyAlarmIndication_valid, so the alarm and call indicators
            // are judged by one rule and locked together by the shared Editable check.
            if (trunking.MVOApplicable && FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && trunking.Value && ((self as IBoolField).Value != (self as IBoolField).DefaultOriginal))
            {
                self.SendInvalidError(CPSErrorCodes.OnlyOneEmergencyCallSupported);
                return false;
            }
            return true;
        }

        /// <summary>
        /// CP_EMALRMINDEN interaction constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [HostNode("PreCheck4SetValue", "CP_EMALRMINDEN")]
        [HostNode("PreCheck4SetValue", "CP_EMCALINDEN")]
        [ReferSet("VirtualRadioModel")]
        public static bool EmergencyAlarmIndication_precheck(INode self, bool value)
        {
            // Runs before a value is stored and compares the candidate value, not the field's
            // current value, against DefaultOriginal.
            var trunking = self.GetSibling("CP_OBTRUNKMODE") as IBoolField;

            if (trunking.MVOApplicable && FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && trunking.Value && value != (self as IBoolField).DefaultOriginal)
            {
                // Posts a warning-level volatile message instead of an invalid error, then returns
                // false for the pre-check. Example: trunking on, channel DGTLCONV6PT25, default
                // false, candidate true gives the warning and false. A candidate of false returns
                // true.
                self.PostVolatileMessage(MessageLevel.Warning, CPSErrorCodes.OvcmRecommendDefault);
                return false;
            }
            return true;
        }

        #endregion
        /// <summary>
        /// GPS Revert To Which Personality Screen Constraint Check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "CP_GPSRVRTPERSIT")]
        [HostNode("Editable", "CP_GPSRVRTPERSIT_Zone")]
        [ReferSet("VirtualRadioModel")]
        public static bool GPSRevert_M_Editable(INode self)
        {
            var trunking = self.GetSibling("CP_OBTRUNKMODE") as IBoolField;

            // Unlike the emergency checks, the channel type is not consulted here. Trunking
            // applicable and true locks both GPS-revert fields on every channel type.
            if (trunking.MVOApplicable && trunking.Value)
            {
                return false;
            }
            return true;
        }

        #region CP_TRTEN for Field Channel Access Group 
        /// <summary>
        /// CP_TRTEN editable constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "CP_TRTEN")]
        [ReferSet("VirtualRadioModel")]
        public static bool EnhancedChannelAccess_Editable(INode self)
        {
            // result is never changed below; the early return handles the locked case.
            bool result = true;
            var trunking = self.GetSibling("CP_OBTRUNKMODE") as IBoolField;
            if (trunking.MVOApplicable && trunking.Value)
            {
                return false;
            }

            return result;
        }
        /// <summary>
        /// CP_TRTEN valid constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "CP_TRTEN")]
        [ReferSet("VirtualRadioModel")]
        public static bool EnhancedChannelAccess_valid(INode self)
        {
            // Neither MVOApplicable nor the channel type is consulted. The field is invalid
            // whenever the trunking value and its own value are both true, on any channel type.
            if ((self.GetSibling("CP_OBTRUNKMODE") as IBoolField).Value && (self as IBoolField).Value)
            {
                self.SendInvalidError(CPSErrorCodes.RTCSChOnlyForCSTCS);
                return false;
            }
            return true;
        }
        #endregion

        #region CP_SCHGPSEN for Field Channel Access Group 

        /// <summary>
        /// CP_SCHGPSEN editable constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "CP_SCHGPSEN")]
        [ReferSet("VirtualRadioModel")]
        public static bool EnhancedGPS_M_Editable(INode self)
        {
            // result starts true and is cleared only by the trunking lock, the same rule as
            // CP_TRTEN's Editable check.
            bool result = true;
            var trunking = self.GetSibling("CP_OBTRUNKMODE") as IBoolField;
            if (trunking.MVOApplicable && trunking.Value)
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// CP_SCHGPSEN valid constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "CP_SCHGPSEN")]
        [ReferSet("VirtualRadioModel")]
        public static bool EnhancedGPS_valid(INode self)
        {
            // The channel type is read first, and the condition tests it first. Example:
            // DGTLCONV6PT25 with trunking applicable and on and GPS true gives
            // GPSOnlyApplicalForNonTrunking. GPS false passes.
            string currentChannelType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            var trunking = self.GetSibling("CP_OBTRUNKMODE") as IBoolField;
            if (currentChannelType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && trunking.MVOApplicable && trunking.Value && (self as IBoolField).Value)
            {
                self.SendInvalidError(CPSErrorCodes.GPSOnlyApplicalForNonTrunking);
                return false;
            }
            return true;
        }
        #endregion

        #region CP_ARSPLUS for Field Trunking Group
        /// <summary>
        /// Item-value check: value is the candidate list key for CP_ARSPLUS. While trunking is on
        /// for a DGTLCONV6PT25 channel, only the DISABLED key is accepted and every other key is
        /// rejected.
        /// </summary>
        [HostNode("Valid_ItemValue", "CP_ARSPLUS")]
        [ReferSet("VirtualRadioModel")]
        public static bool ARS_valid( INode self, string value )
        {
            var trunking = self.GetSibling("CP_OBTRUNKMODE") as IBoolField;
            if ( FieldValueRelatedUtil.GetChannelType( self.Parent ) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && 
                 trunking.MVOApplicable && trunking.Value && value != CP_ARSPLUS_Lov.DISABLED.Key )
            {
                self.SendInvalidError( CPSErrorCodes.ARSOnlyForConventional );
                return false;
            }
            return true;
        }

        /// <summary>
        /// A second item-value check for CP_ARSPLUS, bound to VirtualRadioOptions. It reads the
        /// channel type straight from the CP_PERSTYPE sibling rather than through GetChannelType on
        /// the parent.
        /// </summary>
        [HostNode( "Valid_ItemValue", "CP_ARSPLUS" )]
        [ReferSet( "VirtualRadioOptions" )]
        public static bool ARS_ValidItemValue( INode self, string value )
        {
            bool result = true;
            var msa = self.GetSibling( "CP_MLTSTPSNLTIND" ) as IBoolField;
            // Example: a DGTLCONV6PT25 channel, value ARS_SYS_SITE_CHANGE, and the msa flag
            // applicable but false gives SmartRadioSystemCtrlOnlyApplicableMSA. The same value
            // with the flag true is accepted, and other keys are always accepted.
            if ( ( self.GetSibling( "CP_PERSTYPE" ) as IListField ).Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && 
                value == CP_ARSPLUS_Lov.ARS_SYS_SITE_CHANGE.Key && 
                msa.MVOApplicable && msa.Value == false )
            {
                self.SendInvalidError( CPSErrorCodes.SmartRadioSystemCtrlOnlyApplicableMSA );
                return false;
            }

            return result;
        }

        [HostNode("Editable", "CP_ARSPLUS")]
        [ReferSet("VirtualRadioModel")]
        public static bool ARS_Editable(INode self)
        {
            bool result = true;
            var trunking = self.GetSibling("CP_OBTRUNKMODE") as IBoolField;
            // The lock matches ARS_valid, so while the field cannot be edited, only the DISABLED
            // key is still valid.
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key && 
                trunking.MVOApplicable && trunking.Value)
            {
                result = false;
            }
            return result;
        }
        #endregion

        #region Mandown Alarm Profiles
        /// <summary>
        /// Mandown Alarm Profile editable constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "CP_MANDOWNPROFILEITEM")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("VirtualRadioModel")]
        public static bool MandownProfile_M_Editable(INode self)
        {
            // The mandown profile reference is locked on a DGTLCONV6PT25 channel when the
            // emergency-system reference sibling applies and its IsValuePrepend is true. The
            // trunking flag plays no part here.
            var emergencySystem = self.GetSibling(CPNameConsts.CP_EMSYSIT_Name) as IRefField;
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key
                && emergencySystem.MVOApplicable && emergencySystem.IsValuePrepend)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mandown Alarm Profile valid constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid_Record", "CP_MANDOWNPROFILEITEM")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("MandownProfiles", Optional = true)]
        public static bool MandownProfile_Valid(INode self, IRecord refRecord)
        {
            var emergencySystem = self.GetSibling(CPNameConsts.CP_EMSYSIT_Name) as IRefField;
            // Uses the same three conditions as MandownProfile_M_Editable, so a locked profile
            // reference is also reported with InvalidEmergencySystemChoice.
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key
                && emergencySystem.MVOApplicable && emergencySystem.IsValuePrepend)
            {
                self.SendInvalidError(CPSErrorCodes.InvalidEmergencySystemChoice);
                return false;
            }
            return true;
        }
        #endregion

        #region Privacy
        /// <summary>
        /// Check privacy parameter
        /// </summary>
        /// <param name="self"></param>
        /// <param name="refRec"></param>
        /// <returns></returns>
        [HostNode("Valid_Record", "CP_AESPRVCYIT")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("Radios")]
        public static bool AESAlias_valid( INode self, IRecord refRec )
        {
            // The AES record check depends only on the voice privacy sibling. When that sibling
            // applies and is on, the reference is reported with VoicePrivacyWillBeEnabled.
            // Privacy_Par_Valid checks the opposite side on the voice privacy field.
            var voice = self.GetSibling( CPNameConsts.CP_VOICEPRIVACYEN_Name ) as IBoolField;
            if ( voice.MVOApplicable && voice.Value )
            {
                self.SendInvalidError( CPSErrorCodes.VoicePrivacyWillBeEnabled );
                return false;
            }
            return true;
        }

        /// <summary>
        /// Auto Scan Valid Value Constraint Check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "CP_UTOSCANEN")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.XPR6550e)]
        public static bool AutoScan_Valid(INode self)
        {
            var trunking = self.GetSibling(CPNameConsts.CP_OBTRUNKMODE_Name) as IBoolField;
            var autoscanen = self as IBoolField;
            // The attribute limits this check to one product family. Example: DGTLCONV6PT25 with
            // trunking applicable and on and auto scan true gives DependencyForTrkngEnableFlg.
            // Auto scan false passes.
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key
                && trunking.MVOApplicable && trunking.Value && autoscanen.Value && trunking.Value)
            {
                self.SendInvalidError(CPSErrorCodes.DependencyForTrkngEnableFlg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Auto Scan Editable Constraint Check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "CP_UTOSCANEN")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.XPR6550e)]
        public static bool AutoScan_Editable(INode self)
        {
            var trunking = self.GetSibling(CPNameConsts.CP_OBTRUNKMODE_Name) as IBoolField;
            // Same lock as AutoScan_Valid, so a locked auto scan field can only stay valid while
            // it is false.
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key
                && trunking.MVOApplicable && trunking.Value)
            {
                return false;
            }
            return true;
        }

        [HostNode("Editable", "CP_UTOSCANEN")]
        [ReferSet("VirtualRadioOptions")]
        [ProductCPVersion(Product = ProductFamily.XPR6550e)]
        public static bool AutoScan_O_Editable(INode self)
        {
            // An options-side Editable check for the same field. It looks at the scan/roam list
            // reference sibling and the name of the reference set it points into, found through
            // FieldValueRelatedUtil.
            var refField = self.GetSibling(CPNameConsts.CP_SCNROAMLISTIT_Name) as IRefField;
            var refSetName = FieldValueRelatedUtil.GetRefSetNameOfRefField(refField);
            if (refField.MVOApplicable)
            {
                // Only when the reference applies is editing blocked, and then only if the set
                // name is null, empty or exactly "RoamList". Any other set name, or a reference
                // that does not apply, leaves auto scan editable. The string comparison is
                // case-sensitive.
                if (string.IsNullOrEmpty(refSetName) || refSetName == "RoamList")
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
        /// <summary>
        /// VOX State's valid Constraint Check 
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid", "CP_VOXSTATE")]
        [ReferSet("VirtualRadioModel")]
        public static bool VOX_Valid( INode self )
        {
            var vox = self as IBoolField;
            var trunking = self.GetSibling(CPNameConsts.CP_OBTRUNKMODE_Name) as IBoolField;
            // Example: DGTLCONV6PT25 with trunking applicable and on and VOX true gives
            // VOXIsApplicableForClearOnly. VOX false passes.
            if (FieldValueRelatedUtil.GetChannelType(self.Parent) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key
                && trunking.MVOApplicable && trunking.Value && vox.Value)
            {
                self.SendInvalidError(CPSErrorCodes.VOXIsApplicableForClearOnly);
                return false;
            }

            return true;
        }
        /// <summary>
        /// VOX State's edit Constraint Check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode( "Editable", "CP_VOXSTATE" )]
        [ReferSet( "VirtualRadioModel" )]
        public static bool VOX_Editable( INode self )
        {
            var trunking = self.GetSibling( CPNameConsts.CP_OBTRUNKMODE_Name ) as IBoolField;
            // Same lock as VOX_Valid.
            if ( FieldValueRelatedUtil.GetChannelType( self.Parent ) == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key
                && trunking.MVOApplicable && trunking.Value )
            {
                return false;
            }

            return true;
        }

        [HostNode( "Editable", "CP_VOXSTATE" )]
        [ReferSet( "VirtualRadioModel" )]
        public static bool VOX_Edit( INode self )
        {
            // A second Editable handler on CP_VOXSTATE. It locks VOX on three channel types when
            // the CP_VOICECALLINT sibling is true, without checking MVOApplicable on that sibling.
            // Example: CAPPLUSSYSCONV with that flag true returns false, while CAPPLUSVOICECONV
            // returns true because it is not among the three.
            var personaltieType = FieldValueRelatedUtil.GetChannelType(self.Parent);
            if ( ( personaltieType == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key ||
                   personaltieType == CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key ||
                   personaltieType == CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key ) &&
                   ( self.GetSibling( CPNameConsts.CP_VOICECALLINT_Name ) as IBoolField ).Value == true )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Scan RoamList valid constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid_Record", "CP_SCNROAMLISTIT")]
        [ReferSet("VirtualRadioOptions")]
        [ReferSet("RoamList")]
        public static bool Scan_RoamList_validRec(INode self, IRecord rec)
        {
            // Only DGTLCONV6PT25 personalities are checked; on other channel types any referenced
            // record passes.
            if ((self.GetSibling("CP_PERSTYPE") as IListField).Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var mltstp = self.GetSibling(CPNameConsts.CP_MLTSTPSNLTIND_Name) as IBoolField;
                // The decision uses the name of the record set the referenced record belongs to. A
                // record from "RoamList" is rejected when the multi-site flag applies and is
                // false, while records from any other set pass.
                if (mltstp.MVOApplicable && mltstp.Value == false && rec.RecSet.Name == "RoamList")
                {
                    self.SendInvalidError(CPSErrorCodes.RoamListReferenceRequiresMSA);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Scan RoamList Monitor valid constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid_Record", "CP_SCNROAMLISTIT")]
        [ReferSet("VirtualRadioModel")]
        public static bool Scan_RoamList_m_validRec(INode self, IRecord rec)
        {
            // The monitor-side record check rejects any referenced record while trunking applies
            // and is on, whichever set the record comes from.
            if ((self.GetSibling("CP_PERSTYPE") as IListField).Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var trunking = self.GetSibling(CPNameConsts.CP_OBTRUNKMODE_Name) as IBoolField;
                if (trunking.MVOApplicable && trunking.Value)
                {
                    self.SendInvalidError( CPSErrorCodes.RoamListRefNotForFCA );
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Scan RoamList Monitor editable constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "CP_SCNROAMLISTIT")]
        [ReferSet("VirtualRadioModel")]
        public static bool Scan_RoamList_edit(INode self)
        {
            // result starts true, and the else branch sets it to true again, so only the trunking
            // case on a DGTLCONV6PT25 channel changes it.
            var result = true;
            if ((self.GetSibling("CP_PERSTYPE") as IListField).Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var trunking = self.GetSibling(CPNameConsts.CP_OBTRUNKMODE_Name) as IBoolField;
                if (trunking.MVOApplicable && trunking.Value)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Privacy parameter valid constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [ProductCPVersion(Product = ProductFamily.DTR_Flex)]
        [HostNode("Valid", "CP_VOICEPRIVACYEN")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("VirtualRadioOptions")]
        public static bool Privacy_Par_Valid(INode self)
        {
            // Voice privacy is rejected when the AES reference applies and IsValuePrepend is
            // true; voice privacy off always passes.
            var aes = self.GetSibling("CP_AESPRVCYIT") as IRefField;
            var voice = self as IBoolField;
            if (aes.MVOApplicable && aes.IsValuePrepend && voice.Value)
            {
                // The error is reported on the voice privacy field itself, the counterpart of
                // AESAlias_valid on the AES reference.
                self.SendInvalidError(CPSErrorCodes.AESPolicyIsNone);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Emergency Systems Editable constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "CP_EMSYSIT")]
        [ReferSet("VirtualRadioModel")]
        public static bool EmergencySystem_Editable( INode self )
        {
            // Here the channel type comes from the CP_PERSTYPE sibling, not from GetChannelType on
            // the parent.
            if ( ( self.GetSibling( "CP_PERSTYPE" ) as IListField ).Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key )
            {
                var trunking = self.GetSibling( CPNameConsts.CP_OBTRUNKMODE_Name ) as IBoolField;
                if ( trunking.MVOApplicable && trunking.Value )
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Emergency Systems valid constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid_Record", "CP_EMSYSIT")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("DigitalEmergencySystems", Optional = true)]
        [ReferSet("CapacityPlusEmergencySystems", Optional = true)]
        public static bool EmergencySystem_valid(INode self, IRecord refRecord)
        {
            // Mirrors EmergencySystem_Editable. In the locked state, any referenced system record,
            // from either optional set, is reported with EmergencySystemUnapplicableForFCA.
            if ((self.GetSibling("CP_PERSTYPE") as IListField).Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var trunking = self.GetSibling(CPNameConsts.CP_OBTRUNKMODE_Name) as IBoolField;
                if (trunking.MVOApplicable && trunking.Value )
                {
                    self.SendInvalidError(CPSErrorCodes.EmergencySystemUnapplicableForFCA);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Group List editable constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Editable", "CP_TGLISTIT")]
        [ReferSet("VirtualRadioModel")]
        public static bool GroupList_Editable(INode self)
        {
            // Group list lock: only DGTLCONV6PT25 channels with trunking applicable and on become
            // read-only.
            if ((self.GetSibling( "CP_PERSTYPE" ) as IListField).Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key )
            {
                var trunking = self.GetSibling(CPNameConsts.CP_OBTRUNKMODE_Name) as IBoolField;
                if (trunking.MVOApplicable && trunking.Value)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Group List valid constraint check
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("Valid_Record", "CP_TGLISTIT")]
        [ReferSet("VirtualRadioModel")]
        [ReferSet("DigitalRXGroupList", Optional = true)]
        [ReferSet("CapacityPlusRXGroupList", Optional = true)]
        public static bool GroupList_valid(INode self, IRecord refRecord)
        {
            // Mirrors GroupList_Editable, so a locked group list reference is also invalid,
            // whichever of the two optional sets the record comes from.
            if ((self.GetSibling("CP_PERSTYPE") as IListField).Value == CP_PERSTYPE_Lov.DGTLCONV6PT25.Key)
            {
                var trunking = self.GetSibling(CPNameConsts.CP_OBTRUNKMODE_Name) as IBoolField;
                if (trunking.MVOApplicable && trunking.Value)
                {
                    self.SendInvalidError(CPSErrorCodes.GroupListNotApplicableForFCA);
                    return false;
                }
            }
            return true;
        }

        #region Stubby Antenna page constraint 
        [HostNode( "Visible", "LBL_CP_STUBBYANTENNA" )]
        [HostNode( "Applicable", "LBL_CP_STUBBYANTENNA" )]
        [ReferSet( "VirtualRadioModel" )]
        public static bool LBL_CP_STUBBYANTENNA_Visible( INode self )
        {
            // The first record of the top-level VirtualRadioModel set is taken as the device
            // model, which requires that set to hold at least one record.
            IRecSet virtualModelRecSet = self.GetRecSetOfTopLevel( TopLevelRefSetName.VirtualRadioModel );
            // The device family decides which channel types make the label visible and applicable.
            // The first family accepts four channel types, the next two accept only DGTLCONV6PT25,
            // and any other device returns false.
            if (DeviceRelatedUtil.IsMalta(virtualModelRecSet[0]))
            {
                // The entries are the list-of-values items themselves (key plus nullable number),
                // passed whole to ChannelField_Applicable.
                IEnumerable<KeyValuePair<string, int?>> channelType = new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25, 
                                                                                     CP_PERSTYPE_Lov.CAPPLUSSYSCONV, 
                                                                                     CP_PERSTYPE_Lov.CAPPLUSVOICECONV,
                                                                                     CP_PERSTYPE_Lov.CAPPLUSDATACONV};
                return FieldValueRelatedUtil.ChannelField_Applicable(self, channelType);
            }
            else if(DeviceRelatedUtil.IsTonga(virtualModelRecSet[0]) || DeviceRelatedUtil.IsTongaP(virtualModelRecSet[0]))
            {
                IEnumerable<KeyValuePair<string, int?>> channelType = new[] { CP_PERSTYPE_Lov.DGTLCONV6PT25 };
                return FieldValueRelatedUtil.ChannelField_Applicable(self, channelType);
            }

            return false;
        }
        #endregion

        #region Flash Size
        /// <summary>
        /// Zone's flash size of Slot1 
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode( "Visible", "CP_S1SCF" )]
        [HostNode( "Visible", "CP_S2SCF" )]
        [HostNode( "Visible", "CP_S1SCHGPSSLTEN" )]
        [HostNode( "Visible", "CP_S2SCHGPSSLTEN" )]
        [HostNode( "Visible", "CP_S2SCHGPSPRWDRSV" )]
        [HostNode( "Visible", "CP_S1SCHGPSPRWDRSV" )]
        [HostNode( "Applicable", "CP_S1SCF" )]
        [HostNode( "Applicable", "CP_S2SCF" )]
        [HostNode( "Applicable", "CP_S1SCHGPSSLTEN" )]
        [HostNode( "Applicable", "CP_S2SCHGPSSLTEN" )]
        [HostNode( "Applicable", "CP_S2SCHGPSPRWDRSV" )]
        [HostNode( "Applicable", "CP_S1SCHGPSPRWDRSV" )]
        [ReferSet( "Radios" )]
        [ReferSet( "DeviceInfo" )]
        [ReferSet( "VirtualRadioModel" )]
        public static bool Slot1_FlashSize_Visible( INode self )
        {
            // Serves Visible and Applicable for six slot fields. It fetches both top-level sets so
            // the repeater test can use them.
            IRecSet radios = self.GetRecSetOfTopLevel(TopLevelRefSetName.Radios);
            IRecSet virtualRadioModel = self.GetRecSetOfTopLevel(TopLevelRefSetName.VirtualRadioModel);

            // By De Morgan's law this is false only when both hold: the device counts as an 8M
            // repeater and the channel field applies to LINKEDCAPPLUSDATACONV. Example: repeater
            // true and applicable true gives false; if either is false, the result is true.
            return  !DeviceRelatedUtil.Is8MRepeater( radios, virtualRadioModel) ||
                    !FieldValueRelatedUtil.ChannelField_Applicable( self, new[] { CP_PERSTYPE_Lov.LINKEDCAPPLUSDATACONV } );
        }
        #endregion

        #region Windows Size
        /// <summary>
        /// Zone's Windows Size
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode( "Editable", "CP_SCHGPSWDSZ" )]
        [ReferSet("Radios")]
        [ProductCPVersion(Version="05.00-06.00", Product=ProductFamily.APX4)]
        public static bool WindowsSize_Par_V0500TV0600_Editable ( INode self )
        {
            // result starts false. The window size becomes editable only when the device reports
            // GPS capability and the CP_SCHGPSEN sibling is on. Example: capable but CP_SCHGPSEN
            // false keeps it read-only.
            bool result = false;

            var gps = self.GetSibling( CPNameConsts.CP_SCHGPSEN_Name ) as IBoolField;
            var hasGpsFeature = DeviceRelatedUtil.GetGPSCapable( self, false, false );
            if ( hasGpsFeature == true && gps.Value )
            {
                result = true;
            }

            return result;
        }
        #endregion
    }
}
