/*
 * Constraint rules for conventional personality fields covering privacy aliases, phone systems,
 * the copy button, RAS aliases and two security flags. Each rule is a static method tagged with
 * HostNode attributes that name a rule kind (record validity, editability, passive value setting,
 * prepend validity or default) and the field it serves. Most rules read the first record of a
 * top-level record set such as Security or GeneralSettings and combine it with sibling fields of
 * the personality being checked. The prepend validators and the privacy alias default share the
 * three Is... helpers. That keeps them consistent: a NONE privacy alias is refused, or replaced by
 * default, only when the personality type fits, enhanced privacy is the system-wide service and
 * the personality has voice privacy on. Validators report failures through SendInvalidError before
 * returning false, and both editable rules return true only while their security-level flag is
 * off.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ConventionalPersonality
{
    /// <summary>
    /// External constraint file for ConventionalPersonality.
    /// </summary>
    public static partial class ConventionalPersonality_External
    {
        /// <summary>
        /// Rejects the phone system reference whenever the sibling SFR setting is SFR_ENHANCED,
        /// reporting the error before returning false; any other SFR value lets the record stand.
        /// </summary>
        [ProductCPVersion(Version = "11.00", Product = ProductFamily.ConventionalPersonalityCPS)]
        [ReferSet("PhoneSystems")]
        [HostNode("Valid_Record", "CP_PHONESYSIT")]
        public static bool PhoneSystem_Par_ValidRecord(INode self, IRecord refRecord)
        {
            //CP SFR R2.6 disable phone System if SFR enhanced enabled
            if (self.GetSibling(ConPersonality.CP_SFRENABLE).As<IListField>().Value.Equals(CP_SFRENABLE_Lov.SFR_ENHANCED.Key))
            {
                self.SendInvalidError(CPSErrorCodes.DG_RPT_FLOW_BR_PH_SCRMBL_NOT_SUPPRTD_WTH_SFR_ENHNCMNT);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the copy-button flag instead of returning a result: true only when the first
        /// GeneralSettings record's voting mode is NORMAL_REPEATER or DIGITAL_VOTER, and false for
        /// every other mode. Index 0 expects the GeneralSettings set to hold at least one record.
        /// </summary>
        [ReferSet("GeneralSettings")]
        [ProductCPVersion(Product = (ProductFamily)2)]
        [ProductCPVersion(Product = (ProductFamily)16)]
        [ProductCPVersion(Product = (ProductFamily)32)]
        [HostNode("PassiveValueSetter", "COPY_BUTTON_ENABLE")]

        public static void COPY_BUTTON_ENABLE_Editable_R260(INode self)
        {
            var brVotingMode =
                self.GetRecSetOfTopLevel(ConventionalPersonalityInfo.GeneralSettings)[0].GetField(
                    GeneralSettingsInfo.BR_VOTINGMODE) as IListField;
            if (brVotingMode.Value != BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key && brVotingMode.Value != BR_VOTINGMODE_Lov.DIGITAL_VOTER.Key)
                (self as IBoolField).Value = false;
            else
                (self as IBoolField).Value = true;
        }

        /// <summary>
        /// Allows editing only while the system-level fixed key decryption flag in the first
        /// Security record is false and at least one of two paths holds. Example: service NONE, an
        /// AES alias that is not a prepend entry and the flag false gives true; the same with the
        /// flag true gives false.
        /// </summary>
        [ReferSet("Security")]
        [HostNode("Editable", "CP_FIXEDPRIVACYKEYDECRYPTIONENABLE")]        
        public static bool CP_FIXEDPRIVACYKEYDECRYPTIONENABLE_Editable(INode self)
        {
            var securityRec = self.GetRecSetOfTopLevel(ConventionalPersonalityInfo.Security)[0];
            var field = securityRec.GetField(SecurityInfo.RC_FIXEDPRIVACYKEYDECRYPTIONENABLE) as IBoolField;
            var preVoice = securityRec.GetField(SecurityInfo.RC_PRVCYSVCTP) as IListField;
            var pvcyEnable = self.GetSibling(ConPersonality.CP_VOICEPRIVACYEN) as IBoolField;
            var enhcPrvcyIt = self.GetSibling(ConPersonality.CP_ENHCPRVCYIT) as IRefField;
            var aesPrvcyIt = self.GetSibling(ConPersonality.CP_AESPRVCYIT) as IRefField;
            bool condition1 = false;
            // Path one needs enhanced privacy as the service, voice privacy on for this
            // personality and an enhanced alias that is not a prepend entry.
            if (preVoice.Value.Equals(RC_PRVCYSVCTP_Lov.ENHPRVCY.Key) && pvcyEnable.Value && !enhcPrvcyIt.IsValuePrepend)
            {
                condition1 = true;
            }

            bool condition2 = false;
            // Path two ignores the personality voice privacy flag, also accepts service NONE, and
            // looks at the AES alias instead of the enhanced one.
            if (preVoice.Value.Equals(RC_PRVCYSVCTP_Lov.ENHPRVCY.Key) || preVoice.Value.Equals(RC_PRVCYSVCTP_Lov.NONE.Key))
            {
                if (!aesPrvcyIt.IsValuePrepend)
                {
                    condition2 = true;
                }
            } 
            
            bool isApplicable = false;
            if (condition1 || condition2)
            {
                // A set system-level flag makes the field read-only whatever the two paths say.
                if (field.Value == false)
                {
                    isApplicable = true;
                }
            }
            return isApplicable;
        }
        
        /// <summary>
        /// Checks the system-level privacy service held in the first Security record for the
        /// enhanced privacy key; any other service, basic or none included, gives false.
        /// </summary>
        public static bool IsEnhancedPrivacyEnabled(INode node)
        {
            var securityRec = node.GetRecSetOfTopLevel(ConventionalPersonalityInfo.Security)[0];
            var preVoice = securityRec.GetField(SecurityInfo.RC_PRVCYSVCTP) as IListField;
            bool isValid = false;
            if (preVoice.Value.Equals(RC_PRVCYSVCTP_Lov.ENHPRVCY.Key))
            {
                isValid = true;
            }
            return isValid;
        }

        /// <summary>
        /// Reads the voice privacy flag as a sibling field, so unlike IsEnhancedPrivacyEnabled the
        /// answer follows the personality the node belongs to.
        /// </summary>
        public static bool IsPersonalityPrivacyEnabled(INode node)
        {
            var pvcyEnable = node.GetSibling(ConPersonality.CP_VOICEPRIVACYEN) as IBoolField;
            bool isValid = false;
            if (pvcyEnable.Value)
            {
                isValid = true;
            }
            return isValid;
        }

        /// <summary>
        /// Compares the current privacy alias with the NONE key; PrivacyAlias_Default uses it to
        /// decide whether a NONE selection is replaced.
        /// </summary>
        public static bool IsPrivacyAliasNone(INode node)
        {
            var enhcPrvcyIt = node.GetSibling(ConPersonality.CP_ENHCPRVCYIT) as IRefField;
            bool isValid = false;
            if (enhcPrvcyIt.Value.Equals(CP_ENHCPRVCYIT_Lov.NONE.Key))
            {
                isValid = true;
            }
            return isValid;
        }
        

        /// <summary>
        /// Applicable condition to enable append
        /// </summary>
        /// <param name="self"></param>        
        /// <param name="item"></param>
        /// <returns></returns>
        [HostNode("Valid_PrependValue", "CP_ENHCPRVCYIT")]
        [ReferSet("Security")]
        public static bool PrivacyAlias_validPrepend(INode self, string item)
        {
            // Refuses NONE as a privacy alias for the DGTLCONV6PT25, CAPPLUSSYSCONV and
            // LINKEDCAPPLUSSYSCONV types when enhanced privacy is the system service and this
            // personality has voice privacy on; every other item, type or privacy setting passes.
            // The && chain stops at the first false test, so the Security record is read only for
            // a matching type and the NONE item.
            if (FieldValueRelatedUtil.ChannelField_Applicable(
                    self.GetSibling(ConPersonality.CP_PERSTYPE),
                    new[] {
                    CP_PERSTYPE_Lov.DGTLCONV6PT25,
                    CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                    CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV })
                && item == CP_ENHCPRVCYIT_Lov.NONE.Key && IsEnhancedPrivacyEnabled(self) && IsPersonalityPrivacyEnabled(self))
            {
                self.SendInvalidError(CPSErrorCodes.DG_RPT_FLOW_PRIVACY_ALIAS_REQ);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applicable condition to enable append
        /// </summary>
        /// <param name="self"></param>        
        /// <param name="item"></param>
        /// <returns></returns>
        [HostNode("Valid_PrependValue", "CP_DMR3SYSTEM")]
        [HostNode("Valid_PrependValue", "CP_DMR3Sites")]
        [HostNode("Valid_PrependValue", "CP_DMR3Channels")]
        [ReferSet("Security")]
        public static bool Dmr3_validPrepend(INode self, string item)
        {
            // Same test for DMR3TRUNKING personalities, shared by the three DMR3 fields and
            // reported with a DMR3-specific error code; the item is compared with the privacy
            // alias NONE key.
            if (FieldValueRelatedUtil.ChannelField_Applicable(
                    self.GetSibling(ConPersonality.CP_PERSTYPE),
                    new[] { CP_PERSTYPE_Lov.DMR3TRUNKING })
                && item == CP_ENHCPRVCYIT_Lov.NONE.Key && IsEnhancedPrivacyEnabled(self) && IsPersonalityPrivacyEnabled(self))
            {
                self.SendInvalidError(CPSErrorCodes.DG_RPT_PRIVACY_ALIAS_REQ_FOR_DMR3_CHANNEL);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Applicable condition to enable append
        /// </summary>
        /// <param name="self"></param>        
        /// <param name="item"></param>
        /// <returns></returns>
        [ProductCPVersion(Product = ProductFamily.ConventionalPersonalityCPS)]
        [HostNode("Valid_PrependValue", "CP_ENHCPRVCYIT")]
        [ReferSet("Security")]
        public static bool PrivacyAlias_Par_validPrepend(INode self, string item)
        {
            // Limited by ProductCPVersion to ConventionalPersonalityCPS and hosted on the same
            // privacy alias field as PrivacyAlias_validPrepend, this variant refuses NONE only for
            // DMR3TRUNKING and reports the general privacy alias error code.
            if (FieldValueRelatedUtil.ChannelField_Applicable(
                    self.GetSibling(ConPersonality.CP_PERSTYPE), new[] { CP_PERSTYPE_Lov.DMR3TRUNKING })
                && item == CP_ENHCPRVCYIT_Lov.NONE.Key && IsEnhancedPrivacyEnabled(self) && IsPersonalityPrivacyEnabled(self))
            {
                self.SendInvalidError(CPSErrorCodes.DG_RPT_FLOW_PRIVACY_ALIAS_REQ);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Computes default value dynamically from source
        /// </summary>
        /// <param name="self">Node</param>        
        /// <returns></returns>
        [ProductCPVersion(Product = ProductFamily.RadioStudio | ProductFamily.ConventionalCSP | ProductFamily.ConventionalPersonalityCPS)]
        [HostNode("Default", "CP_ENHCPRVCYIT")]
        [ReferSet("Security")]
        public static string PrivacyAlias_Default(INode self)
        {
            // Covers all four types the prepend validators check, so where they would refuse NONE,
            // a NONE alias gets a real default. The returned index is the number of prepend keys:
            // with only the NONE entry prepended, Count is 1 and the default becomes "1",
            // formatted with the invariant culture so the digits do not depend on locale.
            if (FieldValueRelatedUtil.ChannelField_Applicable(self.GetSibling(ConPersonality.CP_PERSTYPE),
                    new[] {
                    CP_PERSTYPE_Lov.DGTLCONV6PT25,
                    CP_PERSTYPE_Lov.CAPPLUSSYSCONV,
                    CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV,
                    CP_PERSTYPE_Lov.DMR3TRUNKING })
                && IsPrivacyAliasNone(self) && IsEnhancedPrivacyEnabled(self) && IsPersonalityPrivacyEnabled(self))
            {
                //if this condition is met, then select the first valid non-empty option
                //the empty option index is always 0
                return (self as IRefField).PrependKeys.Count.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                // Also reached when the alias already holds a non-NONE value, so the default then
                // reports NONE rather than that value.
                return CP_ENHCPRVCYIT_Lov.NONE.Key;
            }
        }

        /// <summary>
        /// Editable only while the system-level ignore-clear flag in the first Security record is
        /// false and privacy, OTAR or the AES alias calls for it.
        /// </summary>
        [ReferSet("Security")]
        [HostNode("Editable", "CP_IGNORERXCLEARVOICEANDPACKETDATAENABLE")]
        [ReferSet("Radios")]
        [ReferSet("VirtualRadioOptions")]
        public static bool CP_IGNORERXCLEARVOICEANDPACKETDATAENABLE_Editable(INode self)
        {
            var securityRec = self.GetRecSetOfTopLevel(ConventionalPersonalityInfo.Security)[0];
            var field = securityRec.GetField(SecurityInfo.RC_IGNORERXCLEARVOICEANDPACKETDATAENABLE) as IBoolField;
            var privacyService = securityRec.GetField(SecurityInfo.RC_PRVCYSVCTP) as IListField;
            var pvcyEnable = self.GetSibling(ConPersonality.CP_VOICEPRIVACYEN) as IBoolField;
            var aesPrvcyIt = self.GetSibling(ConPersonality.CP_AESPRVCYIT) as IRefField;
            var perType = self.GetSibling(ConPersonality.CP_PERSTYPE) as IListField;
            bool condition1 = false;
            // Path one: with personality voice privacy on, basic privacy counts for every type
            // except DMR3TRUNKING, and enhanced privacy counts for every type. Example: voice
            // privacy on, basic service and DMR3TRUNKING give false here, though OTAR or the AES
            // alias can still make the field editable.
            if (pvcyEnable.Value)
            {
                if (privacyService.Value.Equals(RC_PRVCYSVCTP_Lov.BASICPRVCY.Key))
                {
                    if (perType.Value.Equals(CP_PERSTYPE_Lov.DMR3TRUNKING.Key))
                    {
                        condition1 = false;
                    }
                    else
                        condition1 = true;
                }
                else if (privacyService.Value.Equals(RC_PRVCYSVCTP_Lov.ENHPRVCY.Key))
                {
                    condition1 = true;
                }
            }
            bool condition2 = false;
            var otarMode = self.GetSibling(ConPersonality.CP_OTARMODE) as IListField;
            var otarKeyset = self.GetSibling(ConPersonality.CP_OTARCKR_GUI) as IRefField;
            // Path two: any OTAR mode other than DISABLED, with a keyset that is not a prepend
            // entry.
            if (otarMode.Value != CP_OTARMODE_Lov.DISABLED.Key && !otarKeyset.IsValuePrepend)
            {
                condition2 = true;
            }
            bool isApplicable = false;
            // Path three needs AESAlias_Editable to accept the AES alias field and that field to
            // hold a non-prepend value; the paths are alternatives, so any one of them is enough.
            if (condition1 || condition2 || (AESAlias_Editable(aesPrvcyIt) && !aesPrvcyIt.IsValuePrepend) )
            {
                if (field.Value == false)
                {
                    isApplicable = true;
                }
            }
            return isApplicable;
        }

        /// <summary>
        /// Computes default value dynamically from source
        /// </summary>
        /// <param name="self">Node</param>        
        /// <returns></returns>
        [ProductCPVersion(Product = (ProductFamily)132)]
        [HostNode("Default", "CP_RASDATAITEM")]        
        [ReferSet("Security")]
        public static string RASAlias_Default(INode self)
        {
            // The as cast gives null when the RASKeys child is not an IRecSet, and that case falls
            // through to the NONE default.
            var rasSet = self.GetRecSetOfTopLevel(ConventionalPersonalityInfo.Security)[0].GetChild(ConventionalPersonalityInfo.RASKeys) as IRecSet;

            var LBPWRT_GUI = self.GetSibling(ConPersonality.CP_PERSTYPE) as IListField;
            if (rasSet != null)
            {
                // A non-NONE default needs at least one RAS key and one of DGTLCONV6PT25,
                // CAPPLUSSYSCONV or LINKEDCAPPLUSSYSCONV; DMR3TRUNKING, which PrivacyAlias_Default
                // accepts, is not in this list.
                if ((rasSet.Count() > 0) && (LBPWRT_GUI.Value.Equals(CP_PERSTYPE_Lov.DGTLCONV6PT25.Key) ||
                                              LBPWRT_GUI.Value.Equals(CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key) ||
                                              LBPWRT_GUI.Value.Equals(CP_PERSTYPE_Lov.LINKEDCAPPLUSSYSCONV.Key)))
                {
                    // Same index arithmetic as PrivacyAlias_Default: the count of prepend keys
                    // becomes the default, so two prepend keys give "2".
                    return (self as IRefField).PrependKeys.Count.ToString(CultureInfo.InvariantCulture);
                }
            }
            return CP_RASDATAITEM_Lov.NONE.Key;
        }
    }
}
