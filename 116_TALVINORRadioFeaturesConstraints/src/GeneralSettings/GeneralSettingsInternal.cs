/*
 * Holds static rule methods that a host configuration engine finds through HostNode attributes,
 * each naming a role such as Editable, Valid, Valid_ItemValue, PassiveValueSetter,
 * PreCheck4SetValue, Step or Visible and one or more field keys. Every method receives the node of
 * the field it is attached to. Most methods read neighbouring fields by key through
 * GetSiblingNotNull, so they assume those sibling keys exist beside the hosted field. Editable and
 * Visible rules only return a flag, while every failing Valid or precheck path posts an error code
 * before returning false. Value setters write the hosted field directly, and a few reuse the
 * matching Editable rule or a private helper so that lock and value stay in step; no state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using BL.Core.Interface;
using BL.Core.Interface.Enums;

namespace TALVINOR.RadioFeatures.Constraints.GeneralSettings
{
    // ConstraintSettingsClassAttribute should be applied to implement 
    // class of constraints for dependents
    [BL.Core.Interface.ConstraintSettingClass("GeneralSettings", BL.Core.Interface.ConstraintLevel.Internal)]
    public static class GeneralSettingsInternal
    {
        #region Enabling and Valid Value Setters/Controllers

        /// <summary>
        /// The minimum speaker volume stays locked while the sibling RC_MINVOL_MUTED flag is set
        /// and becomes editable once it is cleared; the ProductCPVersion attribute limits this rule
        /// to one product family.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.XTS5000)]
        [HostNode("Editable", "RC_MINVOL")]
        public static bool MinSpeakerVolume_Editable(BL.Core.Interface.INode self)
        {
            if (self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_MINVOL_MUTED").Value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shared by three hang-time fields, each valid only while it does not exceed the sibling
        /// RC_SIT value, with equality allowed. For example, with RC_SIT at 5000 a hang time of
        /// 5000 passes, while 5001 posts the invalid error and returns false.
        /// </summary>
        [HostNode("Valid", "RC_GRPCALLHT")]
        [HostNode("Valid", "RC_PRVTCALLHT")]
        [HostNode("Valid", "RC_EMERCALLHT")]
        public static bool HangTime_ms_Valid(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IIntegerField siblinggeneralrecord = self.GetSiblingNotNull<BL.Core.Interface.IIntegerField>("RC_SIT");
            BL.Core.Interface.IIntegerField thisrecord = self.Cast<BL.Core.Interface.IIntegerField>();

            if (thisrecord.Value <= siblinggeneralrecord.Value)
            {
                return true;
            }

            self.SendInvalidError(CPSErrorCodes.ERR203701402);
            return false;
        }

        #region Concurrent P25

        /// <summary>
        /// Checks the low transmit power against its high-power sibling; equal values pass and only
        /// a low power above the high power is rejected. TXHighPower_W applies the mirror check
        /// from the other side, so whichever of the pair is edited, the ordering low &lt;= high is
        /// enforced, each side with its own error code.
        /// </summary>
        [HostNode("Valid", "RC_TXLOWPWR1")]
        public static bool TXLowPower_W(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IDecimalField thisrecord = self.Cast<BL.Core.Interface.IDecimalField>();

            decimal thisrecordvalue = thisrecord.Value;
            decimal highpower = self.GetSiblingNotNull<BL.Core.Interface.IDecimalField>("RC_TXHGHPWR1").Value;
            if (highpower < thisrecordvalue)
            {
                self.SendInvalidError(CPSErrorCodes.ERR203700101);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mirror of TXLowPower_W: with low power 2.5 and high power 2.0 this check fails and posts
        /// its own code rather than the low-power one.
        /// </summary>
        [HostNode("Valid", "RC_TXHGHPWR1")]
        public static bool TXHighPower_W(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IDecimalField thisrecord = self.Cast<BL.Core.Interface.IDecimalField>();

            decimal thisrecordvalue = thisrecord.Value;
            decimal lowpower = self.GetSiblingNotNull<BL.Core.Interface.IDecimalField>("RC_TXLOWPWR1").Value;
            if (lowpower > thisrecordvalue)
            {
                self.SendInvalidError(CPSErrorCodes.ERR203700201);
                return false;
            }
            return true;
        }

        #endregion 

        #region Concurrent P25 900MHz

        /// <summary>
        /// Same ordering rule as the first power pair, applied to the second pair of keys ending in
        /// 2, again with a separate error code per side.
        /// </summary>
        [HostNode("Valid", "RC_TXLOWPWR2")]
        public static bool S_900MHzTXLowPower_W(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IDecimalField thisrecord = self.Cast<BL.Core.Interface.IDecimalField>();

            decimal thisrecordvalue = thisrecord.Value;
            decimal highpower = self.GetSiblingNotNull<BL.Core.Interface.IDecimalField>("RC_TXHGHPWR2").Value;
            if (highpower < thisrecordvalue)
            {
                self.SendInvalidError(CPSErrorCodes.ERR203700301);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Second-pair counterpart of TXHighPower_W; rejects only a high power below RC_TXLOWPWR2.
        /// </summary>
        [HostNode("Valid", "RC_TXHGHPWR2")]
        public static bool S_900MHzTXHighPower_W(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IDecimalField thisrecord = self.Cast<BL.Core.Interface.IDecimalField>();

            decimal thisrecordvalue = thisrecord.Value;
            decimal lowpower = self.GetSiblingNotNull<BL.Core.Interface.IDecimalField>("RC_TXLOWPWR2").Value;
            if (lowpower > thisrecordvalue)
            {
                self.SendInvalidError(CPSErrorCodes.ERR203700401);
                return false;
            }
            return true;
        }

        #endregion

        #region Concurrent ChannelFree

        /// <summary>
        /// Caps three DC transmit power fields at the sibling RC_TXHGHPWR1 value, with a value
        /// equal to it passing. The local named lowpower holds that high-power setting, so raising
        /// RC_TXHGHPWR1 widens the allowed range for all three fields at once.
        /// </summary>
        [HostNode("Valid", "BR_DCTXPWER1")]
        [HostNode("Valid", "BR_DCTXPWER12V")]
        [HostNode("Valid", "BR_DCTXPOWER3")]
        public static bool DCTXPower_W(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IDecimalField thisrecord = self.Cast<BL.Core.Interface.IDecimalField>();

            decimal thisrecordvalue = thisrecord.Value;
            decimal lowpower = self.GetSiblingNotNull<BL.Core.Interface.IDecimalField>("RC_TXHGHPWR1").Value;
            if (lowpower < thisrecordvalue)
            {
                self.SendInvalidError(CPSErrorCodes.ERR203700501);
                return false;
            }
            return true;
        }

        #endregion
        #region Concurrent ChannelFree 900MHZ

        /// <summary>
        /// Same cap for the second DC power field, measured against RC_TXHGHPWR2 and reported with
        /// a separate error code.
        /// </summary>
        [HostNode("Valid", "BR_DCTXPWER2")]
        public static bool S_900MHzDCTXPower_W(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IDecimalField thisrecord = self.Cast<BL.Core.Interface.IDecimalField>();

            decimal thisrecordvalue = thisrecord.Value;
            decimal lowpower = self.GetSiblingNotNull<BL.Core.Interface.IDecimalField>("RC_TXHGHPWR2").Value;
            if (lowpower < thisrecordvalue)
            {
                self.SendInvalidError(CPSErrorCodes.ERR203700601);
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Delegates to the shared helper and discards its flag. Its only effect is to force the
        /// response curve to DISABLED while the sibling RC_RXAUDIOPINEN flag is set.
        /// </summary>
        [HostNode("PassiveValueSetter", "RC_AVCRSPCURV")]
        public static void IntelligentAudioResponse_ValueSetter(BL.Core.Interface.INode self)
        {
            IntelligentAudioResponse(self);
        }

        /// <summary>
        /// Uses the same helper, so answering the Editable query also writes DISABLED into the
        /// field whenever RC_RXAUDIOPINEN is set. The field is editable only while that flag is
        /// clear.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.IMPRES2_XPR3500)]
        [HostNode("Editable", "RC_AVCRSPCURV")]
        public static bool IntelligentAudioResponse_Editable(BL.Core.Interface.INode self)
        {
            return IntelligentAudioResponse(self);
        }

        /// <summary>
        /// Returns the editability flag and, as a side effect, sets the hosted list field to the
        /// DISABLED key when RC_RXAUDIOPINEN is true. When the flag is false the stored value is
        /// left untouched, so a curve chosen earlier survives.
        /// </summary>
        private static bool IntelligentAudioResponse(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IBoolField rxPPEnable = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_RXAUDIOPINEN");
            bool editable = false;
            if (rxPPEnable.Value)
            {
                editable = false;
                BL.Core.Interface.IListField avcResponseCurvEnabled = self.Cast<BL.Core.Interface.IListField>();
                avcResponseCurvEnabled.Value = RC_AVCRSPCURV_Lov.DISABLED.Key; // Disabled
            }
            else
            {
                editable = true;
            }
            return editable;
        }
        #endregion

        #region Enabling and Valid Value Setters/Controllers

        /// <summary>
        /// Validates the hosted string against a whitelist rebuilt on every call: digits, uppercase
        /// letters, space and the punctuation added below. Lowercase letters are not in the list,
        /// so "abc" fails on its first character.
        /// </summary>
        [HostNode("Valid", "BR_CWID")]
        public static bool ID(BL.Core.Interface.INode self)
        {
            bool editable = true;
            List<char> validCharacters = new List<char>();
            for (int i = 48; i <= 57; ++i)
            {
                // 0-9
                validCharacters.Add((char)i);
            }
            for (int i = 65; i <= 90; ++i)
            {
                // A-Z
                validCharacters.Add((char)i);
            }
            validCharacters.Add(' ');
            validCharacters.Add('\'');
            validCharacters.Add('"');
            validCharacters.Add('?');
            validCharacters.Add(':');
            validCharacters.Add('@');
            validCharacters.Add('-');
            validCharacters.Add(',');
            validCharacters.Add('.');
            validCharacters.Add('/');
            validCharacters.Add('(');
            validCharacters.Add(')');
            validCharacters.Add('!');

            // Leading spaces are dropped before checking, so a value made only of spaces counts as
            // empty and passes. Inner and trailing spaces are still checked, but space is in the
            // whitelist.
            string text = self.Cast<BL.Core.Interface.IStrField>().Value.TrimStart();
            if (text.Length == 0)
            {
                editable = true;
            }
            else
            {
                // Stops at the first character outside the list and posts the error once, not once
                // per bad character; for "AB#C" the check fails at '#'.
                foreach (char letter in text)
                {
                    if (!validCharacters.Contains(letter))
                    {
                        editable = false;
                        self.SendInvalidError(CPSErrorCodes.ERR203700801);
                        break;
                    }
                }
            }
            return editable;
        }

        /// <summary>
        /// Five CW ID related fields become editable only when the sibling BR_CWID string still has
        /// text after its leading whitespace is trimmed. Empty or all-space IDs lock them.
        /// </summary>
        [HostNode("Editable", "BR_CWIDTONEFREQSEL")]
        [HostNode("Editable", "BR_CWIDTXINT")]
        [HostNode("Editable", "BR_CWIDT2TMR")]
        [HostNode("Editable", "BR_CWIDRATE")]
        [HostNode("Editable", "BR_PLSTRIPEN")]
        public static bool ToneFrequency_Hz(BL.Core.Interface.INode self)
        {
            bool editable = false;
            if (string.IsNullOrEmpty(self.GetSiblingNotNull<BL.Core.Interface.IStrField>("BR_CWID").Value.TrimStart()))
            {
                editable = false;
            }
            else
            {
                editable = true;
            }
            return editable;
        }

        /// <summary>
        /// BR_VRPID and BR_VSF are editable only in the DIGITAL_SATELLITE_RECEIVER voting mode. The
        /// other three named modes return false explicitly, and a value matching none of the four
        /// keys also falls through to the initial false.
        /// </summary>
        [HostNode("Editable", "BR_VRPID")]
        [HostNode("Editable", "BR_VSF")]
        public static bool DigitalVoterPeerID(BL.Core.Interface.INode self)
        {
            bool editable = false;
            BL.Core.Interface.IListField votingMode = self.GetSiblingNotNull<BL.Core.Interface.IListField>("BR_VOTINGMODE");

            if (votingMode.Value == BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key)
            {
                editable = false;
            }
            else if (votingMode.Value == BR_VOTINGMODE_Lov.ANALOG_SATELLITE_RECEIVER.Key)
            {
                editable = false;
            }
            else if (votingMode.Value == BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key)
            {
                editable = true;
            }
            else if (votingMode.Value == BR_VOTINGMODE_Lov.DIGITAL_VOTER.Key)
            {
                editable = false;
            }
            return editable;
        }

        /// <summary>
        /// Checks a candidate list value before it is accepted. Only while the sibling
        /// RC_DISABLEALLT flag is set are the ALERTONLY and ALERTDISPLAY keys refused with an
        /// error; every other key passes, and every key passes while tones are enabled.
        /// </summary>
        [HostNode("Valid_ItemValue", "RC_IMBCVINDCT")]
        public static bool ImbalancedCoverageIndication_ValidItemValue(BL.Core.Interface.INode self, string value)
        {
            bool editable = true;

            BL.Core.Interface.IBoolField disableAllTones = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_DISABLEALLT");
            if (disableAllTones.Value)
            {
                if (value == RC_IMBCVINDCT_Lov.ALERTONLY.Key || value == RC_IMBCVINDCT_Lov.ALERTDISPLAY.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR203700701);
                    editable = false;
                }
            }

            return editable;
        }

        #endregion

        /// <summary>
        /// Four alert-tone related fields share this rule and are editable exactly when
        /// RC_DISABLEALLT is false.
        /// </summary>
        [HostNode("Editable", "SURC_CALLALTTNDUR")]
        [HostNode("Editable", "SURC_ARTSADBIDCTP")]
        [HostNode("Editable", "RC_CHCGCLKTNEN")]
        [HostNode("Editable", "SURC_TXTMSGALTTNDUR")]
        public static bool CallAlertToneDuration_Sec_Editable(BL.Core.Interface.INode self)
        {
            return !self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_DISABLEALLT").Value;
        }

         /// <summary>
         /// RC_DELPERSISLRRPREQ can be edited only while the sibling RC_SAVEPLRRPREQ flag is true.
         /// Delete_ValueSetter calls this same method, so changing the condition here also changes
         /// when the setter clears the field.
         /// </summary>
         [HostNode("Editable", "RC_DELPERSISLRRPREQ")]
        public static bool Delete_Editable(BL.Core.Interface.INode self)
        {
            bool remote = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_SAVEPLRRPREQ").Value;
            return (remote);
        }

        /// <summary>
        /// Clears the hosted flag whenever it is not editable, so a true value never persists after
        /// RC_SAVEPLRRPREQ is turned off. While the field is editable, its current value is kept.
        /// </summary>
        [HostNode("PassiveValueSetter", "RC_DELPERSISLRRPREQ")]
        public static void Delete_ValueSetter(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IBoolField delPersonalidData = self.Cast<BL.Core.Interface.IBoolField>();
            if (!Delete_Editable(self))
            {
                delPersonalidData.Value = false;
            }
        }

        /// <summary>
        /// Keeps RC_DELSLOWRATE strictly above the sibling RC_SHRTKEYDUR. It acts only when the
        /// short key duration is larger; when the two are equal the value is left alone. The
        /// candidate is stepped up by StepOriginal from the current value, so it stays on the
        /// field's step grid.
        /// </summary>
        [HostNode("PassiveValueSetter", "RC_DELSLOWRATE")]
        public static void RC_DELSLOWRATE_ValueSetter(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IIntegerField RRCSK = self.GetSiblingNotNull<BL.Core.Interface.IIntegerField>("RC_SHRTKEYDUR");
            BL.Core.Interface.IIntegerField RDUD = self.Cast<BL.Core.Interface.IIntegerField>();;
            if (RRCSK.Value > RDUD.Value)
            {
                int rcvDelayforIP = RDUD.Value;
                // Example: with RC_SHRTKEYDUR at 250, a current value of 100 and a step of 50, the
                // candidate goes 150, 200, 250 and stops at 300, the first value strictly greater
                // than 250.
                while (rcvDelayforIP <= RRCSK.Value)
                {
                    rcvDelayforIP += RDUD.StepOriginal;
                }

                bool RcvDelayforIPerror = false;
                // If stepping overshoots MaxOriginal, a value is written only when the maximum
                // equals the short key duration. With MaxOriginal 280, the 300 above is discarded
                // and the field keeps 100; with MaxOriginal 250, the field is set to 250.
                if (rcvDelayforIP > RDUD.MaxOriginal)
                {
                    if (RDUD.MaxOriginal != RRCSK.Value)
                    {
                        RcvDelayforIPerror = true; // skip it here, assume will fail in CPS constraints
                    }
                    else
                    {
                        rcvDelayforIP = RRCSK.Value; // Fill it will smart guess value. Don't associate error since we compute it.
                    }
                }
                if (!RcvDelayforIPerror)
                {
                    RDUD.Value = rcvDelayforIP;
                }
            }
        }

        /// <summary>
        /// BR_CWIDEN and BR_CWIDDEV are never user-editable; BR_CWIDEN is instead derived by
        /// BR_CWIDEN_ValueSetter.
        /// </summary>
        [HostNode("Editable", "BR_CWIDEN")]
        [HostNode("Editable", "BR_CWIDDEV")]
        public static bool BR_CWIDEN_Editable(BL.Core.Interface.INode self)
        {
            return false;
        }

        /// <summary>
        /// Sets the hosted flag true whenever BR_CWID has any characters and false when it is
        /// empty. Unlike ToneFrequency_Hz, the length is taken without trimming, so a value of only
        /// spaces counts as present here.
        /// </summary>
        [HostNode("PassiveValueSetter", "BR_CWIDEN")]
        public static void BR_CWIDEN_ValueSetter(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IStrField cwID = self.GetSiblingNotNull<BL.Core.Interface.IStrField>("BR_CWID");
            BL.Core.Interface.IBoolField cwIDEnabled = self.Cast<BL.Core.Interface.IBoolField>();

            if (cwID.Value.Length == 0)
            {
                cwIDEnabled.Value = false;
            }
            else
            {
                cwIDEnabled.Value = true;
            }
        }

        /// <summary>
        /// The lockout password can be edited only while PSWD_RADIOLCEN is true; comparing with !=
        /// false gives the same result as reading the flag directly.
        /// </summary>
        [HostNode("Editable", "PSWD_PSWDDATA")]
        public static bool Password_Editable(BL.Core.Interface.INode self)
        {
                return self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("PSWD_RADIOLCEN").Value != false;
        }

        /// <summary>
        /// Always reports RC_OORIND as hidden for the product family named in the attribute.
        /// </summary>
        [HostNode("Visible", "RC_OORIND")]
        [ProductCPVersion(Product = ProductFamily.IMPRES2_APX)]
        public static bool OutofRangeIndication_Visible(BL.Core.Interface.INode self)
        {
            return false;
        }

        #region  Hide Tx Low Battery LED
        /// <summary>
        /// RC_TXLOWBATTLED and RC_TXLED are locked while RC_DISENLED is set and editable otherwise.
        /// </summary>
        [HostNode("Editable", "RC_TXLOWBATTLED")]
        [HostNode("Editable", "RC_TXLED")]
        public static bool RC_TXLOWBATTLED_Editable(BL.Core.Interface.INode self)
        {
            bool editable = false;
            if (self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_DISENLED").Value)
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

        #region Auto Setter

        /// <summary>
        /// Derives the hosted integer from RC_NOISESUPPRESSOR: 1 for the BASIC or ENHANCED_AUTO
        /// keys and 0 for any other key. It writes on every call, overwriting any value entered by
        /// hand.
        /// </summary>
        [HostNode("PassiveValueSetter", "RC_NSPPREN")]
        public static void RC_NSPPREN_Valuesetter(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IListField noiseSuppressor = self.GetSiblingNotNull<BL.Core.Interface.IListField>("RC_NOISESUPPRESSOR");
            BL.Core.Interface.IIntegerField preEmphasisEnabled = self.Cast<BL.Core.Interface.IIntegerField>();

            if (noiseSuppressor.Value == RC_NOISESUPPRESSOR_Lov.BASIC.Key ||
                noiseSuppressor.Value == RC_NOISESUPPRESSOR_Lov.ENHANCED_AUTO.Key)
            {
                preEmphasisEnabled.Value = 1;
            }
            else
            {
                preEmphasisEnabled.Value = 0;
            }
        }

        #endregion

        #region Toolkit display/hide

        /// <summary>
        /// The training period is editable for every noise suppressor key except DISABLED, compared
        /// by ordinal string inequality.
        /// </summary>
        [HostNode("Editable", "RC_FASTNOISESUPPRESSORTRAININGPERIOD")]
        public static bool RC_FASTNOISESUPPRESSORTRAININGPERIOD_Editable(BL.Core.Interface.INode self)
        {
            string noiseSuppressor = self.GetSiblingNotNull<BL.Core.Interface.IListField>("RC_NOISESUPPRESSOR").Value;
            return ConstraintsUtility.NotEqualsOrdinal(RC_NOISESUPPRESSOR_Lov.DISABLED.Key, noiseSuppressor);
        }

        /// <summary>
        /// Editable only when RC_RDINHIBITSTATE holds the TRUE list key; every other key, including
        /// an unrecognised one, returns false.
        /// </summary>
        [HostNode("Editable", "RC_RDINHIBITPERSIT")]
        public static bool RC_RDINHIBITPERSIT_Editable(BL.Core.Interface.INode self)
        {
            bool editable = false;
            string RC_RDINHIBITSTATE = self.GetSiblingNotNull<BL.Core.Interface.IListField>("RC_RDINHIBITSTATE").Value;
            if (RC_RDINHIBITSTATE == RC_RDINHIBITSTATE_Lov.TRUE.Key)
            {
                editable = true;
            }
            return editable;
        }

        #endregion

        /// <summary>
        /// The talk permit tone field follows the same rule as CallAlertToneDuration_Sec_Editable:
        /// it is locked while RC_DISABLEALLT is set.
        /// </summary>
        [HostNode("Editable", "PRW_TPTEN")]
        public static bool TalkPermitTone_PRW_TPTEN_Editable(BL.Core.Interface.INode self)
        {
            return !self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_DISABLEALLT").Value;
        }

        #region Edit dependency enabling 

        /// <summary>
        /// RC_DMBATTSVROPEN and RC_BATTSVRCKTM both follow RC_BATTERYSAVEPREEN. This method and
        /// DelayTimes_Edit return that flag, and Receive_ValueSetter clears RC_DMBATTSVROPEN when
        /// the flag is off, so a locked field cannot stay true.
        /// </summary>
        [HostNode("Editable", "RC_DMBATTSVROPEN")]
        public static bool Receive_Edit(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IBoolField RC_BATSVRENDSP = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_BATTERYSAVEPREEN");
            bool editable = false;
            if (RC_BATSVRENDSP.Value)
            {
                editable = true;
            }
            return editable;
        }

        /// <summary>
        /// Returns the RC_BATTERYSAVEPREEN flag. Unlike RC_DMBATTSVROPEN, this field has no
        /// matching setter in this class, so its value is kept when it becomes locked.
        /// </summary>
        [HostNode("Editable", "RC_BATTSVRCKTM")]
        public static bool DelayTimes_Edit(BL.Core.Interface.INode self)
        {
            if (!self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_BATTERYSAVEPREEN").Value)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Writes false only when RC_BATTERYSAVEPREEN is off; while it is on, the stored value is
        /// left as the user set it.
        /// </summary>
        [HostNode("PassiveValueSetter", "RC_DMBATTSVROPEN")]
        public static void Receive_ValueSetter(BL.Core.Interface.INode self)
        {
            if (!self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_BATTERYSAVEPREEN").Value)
            {
                self.Cast<BL.Core.Interface.IBoolField>().Value = false;
            }
        }

        /// <summary>
        /// Four more tone fields are editable exactly when RC_DISABLEALLT is false, the same rule
        /// as CallAlertToneDuration_Sec_Editable written out longhand.
        /// </summary>
        [HostNode("Editable", "RC_ESCALRTEN")]
        [HostNode("Editable", "RC_DIGCFIENABLE")]
        [HostNode("Editable", "RC_GUITPT")]
        [HostNode("Editable", "RC_BTCONNECTIONTONE")]
        public static bool EscalertTone_Edit(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IBoolField disableAllTones = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_DISABLEALLT");
            bool editable = false;
            if (!disableAllTones.Value)
            {
                editable = true;
            }
            return editable;
        }

        /// <summary>
        /// The external clock frequency is locked only for the INTERNALONLY reference clock type.
        /// Any other key, including one not listed, leaves it editable.
        /// </summary>
        [HostNode("Editable", "ACBK_EXTCLKFREQ")]
        public static bool ExternalClockFrequency_Editable(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IListField refClkType = self.GetSiblingNotNull<BL.Core.Interface.IListField>("ACBK_REFCLKTYPE");
            bool editable = true;
            if (refClkType.Value == ACBK_REFCLKTYPE_Lov.INTERNALONLY.Key)
            {
                editable = false;
            }
            return editable;
        }

        /// <summary>
        /// Charger enable and DC primary source are locked while RC_DCONLYMODE is true.
        /// </summary>
        [HostNode("Editable", "PSUAPP_CHARGER_ENABLE")]
        [HostNode("Editable", "PSUAPP_DC_PRIMARY_SOURCE")]
        public static bool Charger_Editable(BL.Core.Interface.INode self)
        {
            bool editable = true;
            if (self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_DCONLYMODE").Value) // true
            {
                editable = false;
            }

            return editable;
        }

        /// <summary>
        /// Defaults to editable, so only the VOLT24 nominal voltage locks the 12 V DC power field;
        /// VOLT12 or any other key leaves it open.
        /// </summary>
        [HostNode("Editable", "BR_DCTXPWER12V")]
        public static bool DCTXPower12V_W_Editable(BL.Core.Interface.INode self)
        {
            bool editable = true;
            BL.Core.Interface.IListField PSUAPP_DCSYSNOM = self.GetSiblingNotNull<BL.Core.Interface.IListField>("PSUAPP_DCSYSNOM");
            if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT12.Key)
            {
                editable = true;
            }
            else if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT24.Key)
            {
                editable = false;
            }
            return editable;
        }

        /// <summary>
        /// Mirror of the 12 V rule: only VOLT12 locks the 24 V field, while VOLT24 or any other key
        /// leaves it editable.
        /// </summary>
        [HostNode("Editable", "BR_DCTXPOWER3")]
        public static bool DCTXPower24V_W_Editable(BL.Core.Interface.INode self)
        {
            bool editable = true;
            BL.Core.Interface.IListField PSUAPP_DCSYSNOM = self.GetSiblingNotNull<BL.Core.Interface.IListField>("PSUAPP_DCSYSNOM");
            if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT12.Key)
            {
                editable = false;
            }
            else if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT24.Key)
            {
                editable = true;
            }
            return editable;
        }

        /// <summary>
        /// Starts from false, unlike the DC power rules, so three conditions must all hold:
        /// RC_DCONLYMODE off, PSUAPP_CHARGER_ENABLE on and a VOLT12 nominal voltage. A VOLT24 or
        /// unrecognised key keeps it locked.
        /// </summary>
        [HostNode("Editable", "PSUAPP_OUTPUT_CHARGER_VOLTAGE_0")]
        public static bool OutputChargerVoltage_12V_Editable(BL.Core.Interface.INode self)
        {
            bool editable = false;
            BL.Core.Interface.IBoolField DCOnlyMode = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_DCONLYMODE");
            BL.Core.Interface.IBoolField chargerEnable = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("PSUAPP_CHARGER_ENABLE");

            if ((DCOnlyMode.Value == false) && (chargerEnable.Value))// false Enabled
            {
                // The nominal voltage is read only after the charger gate passes, so it has no
                // effect on the result when the charger is disabled or DC-only mode is set.
                BL.Core.Interface.IListField PSUAPP_DCSYSNOM = self.GetSiblingNotNull<BL.Core.Interface.IListField>("PSUAPP_DCSYSNOM");
                if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT12.Key)
                {
                    editable = true;
                }
                else if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT24.Key)
                {
                    editable = false;
                }
            }

            return editable;
        }

        /// <summary>
        /// Same gating as the 12 V output voltage, but only the VOLT24 key unlocks it. With DC-only
        /// mode off, the charger on and VOLT12, the result is false.
        /// </summary>
        [HostNode("Editable", "PSUAPP_OUTPUT_CHARGER_VOLTAGE_1")]
        public static bool OutputChargerVoltage_24V_Editable(BL.Core.Interface.INode self)
        {
            bool editable = false;
            BL.Core.Interface.IBoolField DCOnlyMode = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_DCONLYMODE");
            BL.Core.Interface.IBoolField chargerEnable = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("PSUAPP_CHARGER_ENABLE");

            if ((DCOnlyMode.Value == false) && (chargerEnable.Value))// false Enabled
            {
                BL.Core.Interface.IListField PSUAPP_DCSYSNOM = self.GetSiblingNotNull<BL.Core.Interface.IListField>("PSUAPP_DCSYSNOM");
                if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT12.Key)
                {
                    editable = false;
                }
                else if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT24.Key)
                {
                    editable = true;
                }
            }

            return editable;
        }

        /// <summary>
        /// The general charger voltage ignores the nominal voltage. It is editable whenever DC-only
        /// mode is off and the charger is enabled, and locked if either condition fails.
        /// </summary>
        [HostNode("Editable", "PSUAPP_OUTPUT_CHARGER_VOLTAGE")]
        public static bool ChargerVoltage_Editable(BL.Core.Interface.INode self)
        {
            bool editable = true;
            BL.Core.Interface.IBoolField DCOnlyMode = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_DCONLYMODE");
            BL.Core.Interface.IBoolField chargerEnable = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("PSUAPP_CHARGER_ENABLE");
            if ((DCOnlyMode.Value) || !(chargerEnable.Value))
            {
                editable = false;
            }
            return editable;
        }

        /// <summary>
        /// Editable only while GPS_GPSEN is set; the attributes limit the rule to two product
        /// families.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.XPR3000)]
        [ProductCPVersion(Product = ProductFamily.XPR5000)]
        [HostNode("Editable", "GNSSCFGCMPBLK_USERSELECTION")]
        public static bool GNSSCFGCMPBLK_USERSELECTION_Editable(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IBoolField thisrecord = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("GPS_GPSEN");
            if (!thisrecord.Value)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The secure sign-in ID opens only while SURC_LOGINCAPABILITY is true.
        /// </summary>
        [HostNode("Editable", "SURC_SECURESIGNINID")]
        public static bool SecureSignInID_Editable(BL.Core.Interface.INode self)
        {
            if (self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("SURC_LOGINCAPABILITY").Value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The analog mic gain is locked while RC_INTMICAGCEN is true; that flag is read through
        /// the private helper below.
        /// </summary>
        [HostNode("Editable", "RC_INTANLGFX")]
        [ProductCPVersion(Product = ProductFamily.XTR)]
        public static bool AnalogMicGain_dB_MatPho_Editable(BL.Core.Interface.INode self)
        {
            return !IsAnalogMicAGCEnabled(self);
        }

        private static bool IsAnalogMicAGCEnabled(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IBoolField intMicAGCEn = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_INTMICAGCEN");
            return intMicAGCEn.Value;
        }

        /// <summary>
        /// Digital counterpart of the analog gain rule: the field is locked while RC_DGTLMICAGCEN
        /// is true.
        /// </summary>
        [HostNode("Editable", "RC_IXTDIGFX")]
        [ProductCPVersion(Product = ProductFamily.XTR)]
        public static bool DigitalMicGain_dB_Mat_Editable(BL.Core.Interface.INode self)
        {
            return !IsDigitalMicAGCEnabled(self);
        }

        private static bool IsDigitalMicAGCEnabled(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IBoolField dgtlMicAGCEn = self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_DGTLMICAGCEN");
            return dgtlMicAGCEn.Value;
        }

        #endregion
        #region Input Validation

        /// <summary>
        /// Runs before a value is stored and rejects it with a volatile error message rather than
        /// SendInvalidError. The length must equal the field's MaxLength exactly, so shorter
        /// entries fail too. Only then is the text parsed as a ulong, which gives a distinct second
        /// error code for input that is not numeric.
        /// </summary>
        [HostNode("PreCheck4SetValue", "RC_FPPPWD")]
        public static bool Password_RC_FPPPWD_PreCheck(BL.Core.Interface.INode self, string value)
        {
            var thisrecord = self.Cast<BL.Core.Interface.IStrField>();
            int maxLength = thisrecord.MaxLength;
            if (value.Length != maxLength)
            {
                self.PostVolatileMessage(BL.Core.Interface.MessageLevel.Error, CPSErrorCodes.ERR203701101); //INVALID_ACTIVATION_PASSWORD
                return false;
            }
            ulong passwordvalue;
            // For an entry of the right length that contains a letter, TryParse returns false and
            // the second error code is posted.
            if (!ulong.TryParse(value, out passwordvalue))
            {
                self.PostVolatileMessage(BL.Core.Interface.MessageLevel.Error, CPSErrorCodes.ERR203701102); //INVALID_ACTIVATION_PASSWORD
                return false;
            }
            return true;
        }

        // Password for Radio Lockout
        [HostNode("PreCheck4SetValue", "PSWD_PSWDDATA")]
        public static bool Password_Password_PreCheck(BL.Core.Interface.INode self, string value)
        {
            // The lockout password must be exactly MaxLength characters long, except that a value
            // equal to the single-character literal in the check below is accepted at any length.
            // Unlike the RC_FPPPWD rule, no numeric check is made here.
            var thisrecord = self.Cast<BL.Core.Interface.IStrField>();
            int maxLength = thisrecord.MaxLength;
            if (value.Length != maxLength && value != "∅")
            {
                self.PostVolatileMessage(BL.Core.Interface.MessageLevel.Error, CPSErrorCodes.ERR203701501); //INVALID_LOCKOUT_PASSWORD
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// The volume is editable only while SURC_EMERGENCYSEARCHTONECONTROL is true; the
        /// speaker-select rule below returns the same flag directly.
        /// </summary>
        [HostNode("Editable", "SURC_EMERGENCYSEARCHTONEVOLUME")]
        public static bool SURC_EMERGENCYSEARCHTONEVOLUME_Editable(BL.Core.Interface.INode self)
        {
            if (self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("SURC_EMERGENCYSEARCHTONECONTROL").Value)
            {
                return true;
            }
            return false;
        }

        [HostNode("Editable", "SURC_EMERGENCYSEARCHTONESPEAKERSELECT")]
        public static bool SURC_EMERGENCYSEARCHTONESPEAKERSELECT_Editable(BL.Core.Interface.INode self)
        {
            return self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("SURC_EMERGENCYSEARCHTONECONTROL").Value;
        }

        #region Codeplug Password
        /// <summary>
        /// The password policy list opens only when RC_CPPASSWORD is non-empty; null and empty both
        /// count as no password.
        /// </summary>
        [HostNode("Editable", "RC_CODEPLUGPASSWORDPOLICY")]
        public static bool CheckforPassword_Editable(BL.Core.Interface.INode self)
        {
            return !string.IsNullOrEmpty(self.GetSiblingNotNull<BL.Core.Interface.IStrField>("RC_CPPASSWORD").Value);
        }

        /// <summary>
        /// When no password is set, forces the policy to the NONE key. With a password present, the
        /// setter leaves the policy unchanged.
        /// </summary>
        [HostNode("PassiveValueSetter", "RC_CODEPLUGPASSWORDPOLICY")]
        public static void CheckforPassword_Valuesetter(BL.Core.Interface.INode self)
        {
            if (string.IsNullOrEmpty(self.GetSiblingNotNull<BL.Core.Interface.IStrField>("RC_CPPASSWORD").Value))
            {
                BL.Core.Interface.IListField _RC_CODEPLUGPASSWORDPOLICY = self.Cast<BL.Core.Interface.IListField>();
                _RC_CODEPLUGPASSWORDPOLICY.Value = RC_CODEPLUGPASSWORDPOLICY_Lov.NONE.Key;
            }
        }

        /// <summary>
        /// Inverse of the setter: once a password exists, choosing NONE is refused with an error,
        /// so together the two tie NONE to the empty-password state. With no password, every key
        /// passes here.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.MOTOTRBO_TA720)]
        [HostNode("Valid_ItemValue", "RC_CODEPLUGPASSWORDPOLICY")]
        public static bool CheckforPassword_ValidItemValue(BL.Core.Interface.INode self, string value)
        {
            bool validity = true;

            if (!string.IsNullOrEmpty(self.GetSiblingNotNull<BL.Core.Interface.IStrField>("RC_CPPASSWORD").Value))
            {
                if (ConstraintsUtility.EqualsOrdinal(value, RC_CODEPLUGPASSWORDPOLICY_Lov.NONE.Key))
                {
                    self.SendInvalidError(CPSErrorCodes.ERR203701506);
                    validity = false;
                }
            }
            return validity;
        }

        /// <summary>
        /// Resets the threshold whenever the policy is anything other than
        /// ENHANCED_PASSWORD_POLICY. This matches RC_PASSWORDTHRESHOLD_Editable, which opens the
        /// field only for that key.
        /// </summary>
        [HostNode("PassiveValueSetter", "RC_PASSWORDTHRESHOLD")]
        public static void RC_PASSWORDTHRESHOLD_Valuesetter(BL.Core.Interface.INode self)
        {
            if (self.GetSiblingNotNull<BL.Core.Interface.IListField>("RC_CODEPLUGPASSWORDPOLICY").Value != RC_CODEPLUGPASSWORDPOLICY_Lov.ENHANCED_PASSWORD_POLICY.Key)
            {
                self.Cast<BL.Core.Interface.IIntegerField>().Reset();
            }
        }
        #endregion
        #region Radio Name
        /// <summary>
        /// Registered with ProgramModes.BEGIN as well as the field key. Rejects null or empty
        /// names, while a name made only of spaces passes.
        /// </summary>
        [HostNode("PreCheck4SetValue", "RC_RADIOALIAS_CPS", ProgramModes.BEGIN)]
        [ProductCPVersion(Product = ProductFamily.XTS5000)]
        //PreCheck for error message if radio name is not filled while saving codeplugg.
        public static bool RadioName_PreCheck(BL.Core.Interface.INode self, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                self.PostVolatileMessage(BL.Core.Interface.MessageLevel.Error, CPSErrorCodes.ERR209900101); //INVALID_RADIO_NAME
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Editable only for ENHANCED_PASSWORD_POLICY, the same key that spares the threshold from
        /// reset in RC_PASSWORDTHRESHOLD_Valuesetter.
        /// </summary>
        [HostNode("Editable", "RC_PASSWORDTHRESHOLD")]
        public static bool RC_PASSWORDTHRESHOLD_Editable(BL.Core.Interface.INode self)
        {
            if (self.GetSiblingNotNull<BL.Core.Interface.IListField>("RC_CODEPLUGPASSWORDPOLICY").Value == RC_CODEPLUGPASSWORDPOLICY_Lov.ENHANCED_PASSWORD_POLICY.Key)
            {
                return true;
            }
            return false;
        }

        #region PASS-7 Local Information Protection
        /// <summary>
        /// Returns the increment for LIP_DISTANCE based on its current value: 500 above 10000 and
        /// 100 at or below it. For example, 10000 steps by 100 while 10001 steps by 500.
        /// </summary>
        [HostNode("Step", "LIP_DISTANCE")]
        public static int LIP_DISTANCE_Step(BL.Core.Interface.INode self)
        {
            if (self.Cast<BL.Core.Interface.IIntegerField>().Value > 10000)
            {
                return 500;
            }
            else
            {
                return 100;
            }
        }
        #endregion
        /// <summary>
        /// Refuses the LANGPACK_UR_DF key for the language list on the product family named in the
        /// attribute; all other keys pass.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.XPR7350E_US_52_CH_900)]
        [HostNode("Valid_ItemValue", "RC_LANGSELECTLIST")]
        public static bool RadioDisplayLanguageValid(BL.Core.Interface.INode self, string value)
        {
            if (ConstraintsUtility.EqualsOrdinal(value, RC_LANGSELECTLIST_Lov.LANGPACK_UR_DF.Key))
            {
                self.SendInvalidError(CPSErrorCodes.ERR203702101);
                return false;
            }
            return true;
        }


        /// <summary>
        /// SURC_DYNAMICALIAS is editable for every SURC_TRANSMITTALKERALIAS key except
        /// TALKER_ALIAS_NO, using plain string inequality.
        /// </summary>
        [HostNode("Editable", "SURC_DYNAMICALIAS")]
        public static bool SURC_ALIASNAME_Editable(BL.Core.Interface.INode self)
        {
            return self.GetSiblingNotNull<BL.Core.Interface.IListField>("SURC_TRANSMITTALKERALIAS").Value != SURC_TRANSMITTALKERALIAS_Lov.TALKER_ALIAS_NO.Key;
        }

        #region V18.20 Set Time Automatically CPS Bins - MTL-12724
        /// <summary>
        /// The manual date and time fields open for any RC_SETTIMEAUTOMATICALLY key other than
        /// AUTOMATICALLY.
        /// </summary>
        [HostNode("Editable", "RC_VIRTUALMANUALUTCDATE")]
        [HostNode("Editable", "RC_VIRTUALMANUALUTCTIME")]
        public static bool RC_MANUALTIME_Editable(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IListField SetTimeAutomatically = self.GetSiblingNotNull<BL.Core.Interface.IListField>("RC_SETTIMEAUTOMATICALLY");
            return ConstraintsUtility.NotEqualsOrdinal(RC_SETTIMEAUTOMATICALLY_Lov.AUTOMATICALLY.Key, SetTimeAutomatically.Value);
        }

        /// <summary>
        /// Validates the manual UTC date string in two stages: the format check always runs, but
        /// the range check applies only when RC_SETTIMEAUTOMATICALLY is MANUALLY. The two bounds
        /// are parsed with the invariant culture, which reads them month first.
        /// </summary>
        [HostNode("Valid", "RC_VIRTUALMANUALUTCDATE")]
        public static bool RC_MANUALDATE_Valid(BL.Core.Interface.INode self)
        {
            DateTime dateTimeMin = DateTime.Parse("01/02/2000", System.Globalization.CultureInfo.InvariantCulture);
            DateTime dateTimeMax = DateTime.Parse("12/31/2037", System.Globalization.CultureInfo.InvariantCulture);

            DateTime inputDateTime;
           
            //First, check for valid/invalid date format
            if (!DateTime.TryParse(self.Cast<BL.Core.Interface.IStrField>().Value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out inputDateTime))
            {
                self.SendInvalidError(CPSErrorCodes.ERR203702204); //Invalid Date Format
                return false;
            }

            // Under any mode other than MANUALLY, a date that parses passes even when it lies
            // outside the bounds.
            BL.Core.Interface.IListField SetTimeAutomatically = self.GetSiblingNotNull<BL.Core.Interface.IListField>("RC_SETTIMEAUTOMATICALLY");
            if (ConstraintsUtility.EqualsOrdinal(RC_SETTIMEAUTOMATICALLY_Lov.MANUALLY.Key, SetTimeAutomatically.Value))
            {
                // The comparison uses .Date on both sides, so any time part of the input is
                // ignored and both boundary days are inclusive.
                if (inputDateTime.Date < dateTimeMin.Date || inputDateTime.Date > dateTimeMax.Date)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR203702201); //UTC date is out of bounds
                    return false;
                }
            }

            return true;
        }
        #endregion
        #region XPR8400 BcL: RSSI Smoothing Algorithm
        /// <summary>
        /// The three RSSI window and threshold fields are editable exactly when
        /// RC_RSSISMOOTHINGALGORITHM is true.
        /// </summary>
        [HostNode("Editable", "RC_RSSIAVERAGINGWINDOWSIZE")]
        [HostNode("Editable", "RC_RSSIVALIDATORWINDOWSIZE")]
        [HostNode("Editable", "RC_RSSIAVERAGETHRESHOLD")]
        public static bool RC_RSSISMOOTHINGALGORITHM_Editable(BL.Core.Interface.INode self)
        {
            return self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_RSSISMOOTHINGALGORITHM").Value;
        }
        #endregion
        #region  P25TDMATRANSMITMODE
        /// <summary>
        /// Both battery service life thresholds are editable exactly when
        /// RC_ENABLEUSERCONFIGURABLEBATTERYSERVICELIFE is true.
        /// </summary>
        [HostNode("Editable", "RC_BATTERYSERVICELIFEHEALTHTHRESHOLD")]
        [HostNode("Editable", "RC_BATTERYSERVICELIFEAGETHRESHOLD")]
        public static bool RC_ENABLEUSERCONFIGURABLEBATTERYSERVICELIFE_Editable(BL.Core.Interface.INode self)
        {
            return self.GetSiblingNotNull<BL.Core.Interface.IBoolField>("RC_ENABLEUSERCONFIGURABLEBATTERYSERVICELIFE").Value;
        }
        #endregion
        #region DP4601E-VHF-UHF-ForceDisplay

        /// <summary>
        /// The threshold is editable when either the analog or the digital suppressor mode is
        /// STANDARD, and locked only when neither is. The attribute limits the rule to one product
        /// family from a given version.
        /// </summary>
        [HostNode("Editable", "RC_NGAFSHANGTIMETHRESHOLDSTANDARD")]
        [ProductCPVersion(Product = ProductFamily.XPR3000, Version = "24.22.00")]
        public static bool RC_NGAFSHANGTIMETHRESHOLDSTANDARD_Editable(BL.Core.Interface.INode self)
        {
            BL.Core.Interface.IListField rcanalogHowlingSuppressorMode = self.GetSiblingNotNull<BL.Core.Interface.IListField>("RC_ANALOGHOWLINGSUPPRESSORMODE");
            BL.Core.Interface.IListField rcdigitalHowlingSuppressorMode = self.GetSiblingNotNull<BL.Core.Interface.IListField>("RC_DIGITALHOWLINGSUPPRESSORMODE");

            if (rcanalogHowlingSuppressorMode.Value == RC_ANALOGHOWLINGSUPPRESSORMODE_Lov.STANDARD.Key || rcdigitalHowlingSuppressorMode.Value == RC_DIGITALHOWLINGSUPPRESSORMODE_Lov.STANDARD.Key)
            {
                return true;
            }
            return false;
        }
        #endregion

        [ProductCPVersion(Product = ProductFamily.XPR3000)]
        [HostNode("Valid_ItemValue", "RC_HOMESCREENLINE2")]
        public static bool RC_HOMESCREENLINE2_ValidRecord(BL.Core.Interface.INode self, string value)
        {
            BL.Core.Interface.IListField homescreenline1 = self.GetSiblingNotNull<BL.Core.Interface.IListField>("RC_HOMESCREENLINE1");
            if (value == RC_HOMESCREENLINE2_Lov.CHANNEL_ALIAS.Key && value == homescreenline1.Value)
            {
                self.SendInvalidError(CPSErrorCodes.ERR203702202);
                return false;
            }
            else if ((value == RC_HOMESCREENLINE2_Lov.ZONE_ALIAS.Key || value == RC_HOMESCREENLINE2_Lov.NONE.Key) && RC_HOMESCREENLINE2_Lov.ZONE_ALIAS.Key == homescreenline1.Value)
            {
                self.SendInvalidError(CPSErrorCodes.ERR203702202);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stricter than the home-screen rule: any candidate equal to the current value of
        /// RC_RXCALLSCREENLINE1 is refused, whatever the key.
        /// </summary>
        [ProductCPVersion(Product = ProductFamily.XPR3000)]
        [HostNode("Valid_ItemValue", "RC_RXCALLSCREENLINE2")]
        public static bool RC_RXCALLSCREENLINE2_ValidRecord(BL.Core.Interface.INode self, string value)
        {
            BL.Core.Interface.IListField RC_RXCALLSCREENLINE1 = self.GetSiblingNotNull<BL.Core.Interface.IListField>("RC_RXCALLSCREENLINE1");
            if (value == RC_RXCALLSCREENLINE1.Value)
            {
                self.SendInvalidError(CPSErrorCodes.ERR203702203);
                return false;
            }
            return true;
        }

    }
}
