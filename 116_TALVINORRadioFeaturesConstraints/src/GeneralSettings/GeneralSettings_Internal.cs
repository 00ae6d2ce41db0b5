using System;
using System.Linq;
using System.Collections.Generic;
using BL.Core.Interface;
using BL.Core;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Utility;
using TALVINOR.RadioFeatures.Consts;
using System.Text.RegularExpressions;
using System.Globalization;

namespace TALVINOR.RadioFeatures.Constraints.GeneralSettings
{
    [ConstraintSettingClass("GeneralSettings", ConstraintLevel.RadioFeatures)]
    public static class GeneralSettings_Internal
    {
        /// <summary>
        /// Minimum speaker volume muted checkbox's valuesetter
        /// </summary>
        /// <param name="self">invoker</param>
        [ProductCPVersion(Product = ProductFamily.RIO)]
        [HostNode("PassiveValueSetter", "RC_MINVOL_MUTED")]
        public static void MinSpeakerVolumeMuted_valuesetter(INode self)
        {
            IIntegerField minSpeakerVolume = self.GetSibling("RC_MINVOL") as IIntegerField;
            // Muted means the volume sits at the field's original minimum. Any other value clears
            // the muted flag, so this always overwrites the flag from the volume.
            if (minSpeakerVolume.Value == minSpeakerVolume.MinOriginal)
            {
                (self as IBoolField).Value = true;
            }
            else
            {
                (self as IBoolField).Value = false;
            }
        }

        /// <summary>
        /// Minimum speaker volume editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable state, true/false</returns>
        [ProductCPVersion(Product = ProductFamily.BobcatCenturion | ProductFamily.HiltonBobcatLite | ProductFamily.ROCS)]
        [HostNode("Editable", "RC_MINVOL")]
        public static bool MinSpeakerVolume_Editable(INode self)
        {
            // The minimum volume is locked while the muted flag is set. Together with the setter
            // above, this keeps the two fields consistent.
            var minVolMutedBoolField = self.GetSibling("RC_MINVOL_MUTED") as IBoolField;
            return !minVolMutedBoolField.Value;
        }

        /// <summary>
        /// hang time valid check
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>valid or not</returns>
        [HostNode("Valid", "RC_GRPCALLHT")]
        [HostNode("Valid", "RC_PRVTCALLHT")]
        [HostNode("Valid", "RC_EMERCALLHT")]
        public static bool HangTime_ms_Valid(INode self)
        {
            IIntegerField siteHangTime = self.GetSibling("RC_SIT") as IIntegerField;
            int specificHangtime = (self as IIntegerField).Value;
            // Each specific hang time may equal the site hang time but may not exceed it. For
            // example, with a site time of 500, 500 passes and 600 fails.
            if (specificHangtime <= siteHangTime.Value)
            {
                return true;
            }
            else
            {
                self.SendInvalidError(CPSErrorCodes.ERR_GENERAL_SETTINGS_WRONG_HANGTIME);
                return false;
            }
        }

        /// <summary>
        /// tx low power check
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>valid or not</returns>
        [HostNode("Valid", "RC_TXLOWPWR1")]
        public static bool TXLowPower_W(INode self)
        {
            decimal textValueLow = (self as IDecimalField).Value;
            decimal textValueHG = ((self.GetSibling("RC_TXHGHPWR1")) as IDecimalField).Value;

            // Low power may equal high power. A check runs on each field, so editing either side
            // reports the pair when the low value is above the high value.
            if (textValueHG < textValueLow)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_GENERAL_SETTINGS_TXLOWPWR);
                return false;
            }
            return true;
        }

        /// <summary>
        /// tx high power check
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>valid or not</returns>
        [HostNode("Valid", "RC_TXHGHPWR1")]
        public static bool TXHighPower_W(INode self)
        {
            decimal textValueHG = (self as IDecimalField).Value;
            decimal textValueLow = ((self.GetSibling("RC_TXLOWPWR1")) as IDecimalField).Value;

            // This mirrors the low-power rule from the high-power side, with its own error code.
            // Equal values pass.
            if (textValueLow > textValueHG)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_GENERAL_SETTINGS_TXHIGHPWR);
                return false;
            }
            return true;
        }

        /// <summary>
        /// S 900MHz TXLowPower_W
        /// </summary>
        /// <param name="self">this node</param>
        /// <returns>if true,pass</returns>
        [HostNode("Valid", "RC_TXLOWPWR2")]
        public static bool S_900MHzTXLowPower_W(INode self)
        {
            decimal textValueLow = (self as IDecimalField).Value;
            decimal textValueHG = ((self.GetSibling("RC_TXHGHPWR2")) as IDecimalField).Value;

            // Band 2 follows the same low-not-above-high rule as band 1, using the RC_TXHGHPWR2
            // sibling.
            if (textValueHG < textValueLow)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_GENERAL_SETTINGS_900MHZTXLOWPWR);
                return false;
            }
            return true;
        }

        /// <summary>
        /// S 900MHz TXHighPower_W
        /// </summary>
        /// <param name="self">this node</param>
        /// <returns>if true,pass</returns>
        [HostNode("Valid", "RC_TXHGHPWR2")]
        public static bool S_900MHzTXHighPower_W(INode self)
        {
            decimal textValueHG = (self as IDecimalField).Value;
            decimal textValueLow = ((self.GetSibling("RC_TXLOWPWR2")) as IDecimalField).Value;

            // Band 2 high power must be at least band 2 low power. Equal values pass.
            if (textValueLow > textValueHG)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_GENERAL_SETTINGS_900MHZTXHIGHPWR);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The DC transmit powers for all three nodes are capped by the band 1 high power. A DC
        /// value equal to the high power is accepted, and a larger one is rejected.
        /// </summary>
        [HostNode("Valid", "BR_DCTXPWER1")]
        [HostNode("Valid", "BR_DCTXPWER12V")]
        [HostNode("Valid", "BR_DCTXPOWER3")]
        public static bool DCTXPower_W(INode self)
        {
            decimal textValueHG = (self as IDecimalField).Value;
            decimal textValueLow = ((self.GetSibling("RC_TXHGHPWR1")) as IDecimalField).Value;

            if (textValueLow < textValueHG)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_GENERAL_SETTINGS_DCTXPOWER);
                return false;
            }
            return true;
        }

        /// <summary>
        /// S 900MHz DCTXPower_W
        /// </summary>
        /// <param name="self">this node</param>
        /// <returns>if true,pass</returns>
        [HostNode("Valid", "BR_DCTXPWER2")]
        public static bool S_900MHzDCTXPower_W(INode self)
        {
            decimal textValueHG = (self as IDecimalField).Value;
            decimal textValueLow = ((self.GetSibling("RC_TXHGHPWR2")) as IDecimalField).Value;

            // The band 2 DC transmit power is capped by the band 2 high power. Equal values pass.
            if (textValueLow < textValueHG)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_GENERAL_SETTINGS_900MHZDCTXPOWER);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Intelligent Audio Response PassiveValueSetter
        /// </summary>
        /// <param name="self">invoker</param>
        [HostNode("PassiveValueSetter", "RC_AVCRSPCURV")]
        public static void IntelligentAudioResponse_valueSetter(INode self)
        {
            IntelligentAudioResponse(self);
        }

        /// <summary>
        /// Intelligent Audio Response Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns> is editable or not </returns>
        [ProductCPVersion(Product = ProductFamily.WALKIE_TALKIE_MD785)]
        [HostNode("Editable", "RC_AVCRSPCURV")]
        public static bool IntelligentAudioResponse_editable(INode self)
        {
            // This call can change the field's value, not only report whether it is editable.
            return IntelligentAudioResponse(self);
        }

        /// <summary>
        /// Intelligent Audio Response function
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns> is editable or not </returns>
        private static bool IntelligentAudioResponse(INode self)
        {
            bool isWordable = false;
            // When the RX audio pin is enabled, the response curve is forced to DISABLED as a side
            // effect. This happens both from the value setter and from every editable check.
            if ((self.GetSibling("RC_RXAUDIOPINEN") as IBoolField).Value)
            {
                isWordable = false;
                (self as IListField).Value = RC_AVCRSPCURV_Lov.DISABLED.Key;
            }
            else
            {
                isWordable = true;
            }
            return isWordable;
        }

        /// <summary>
        /// Validate whether Option board ID only contains digits, letters, '(', ')', ':', ..                 
        /// These are the only valid characters (upper or lower case): 
        /// 0 1 2 3 4 5 6 7 8 9 A B C D E F G H I J K L M N O P Q R S T U V W X Y Z space ' " ? : @ - , . / ( ) ! 
        /// </summary>
        /// <param name="self">this node</param>
        /// <returns>if true,pass</returns>
        [HostNode("Valid", "BR_CWID")]
        public static bool ID(INode self)
        {
            bool firstCharValid = true;
            List<Char> CharacterList = new List<Char>();

            // Ignore leading blank characters
            int capacity = (self as IStrField).Value.Length - (self as IStrField).Value.TrimStart(new char[] { }).Length;
            string strToValidate = (self as IStrField).Value.Substring(capacity);

            // 0x30 to 0x39 are the digits '0' to '9'. 0x41 to 0x5A are the upper-case letters 'A'
            // to 'Z'. Only these code ranges are added, and case is compared exactly by Contains.
            for (int i = 0x30; i <= 0x39; i++)
            {
                CharacterList.Add(Convert.ToChar(i));
            }
            for (int i = 0x41; i <= 0x5A; i++)
            {
                CharacterList.Add(Convert.ToChar(i));
            }

            CharacterList.Add(' ');
            CharacterList.Add('\'');
            CharacterList.Add('\"');
            CharacterList.Add('?');
            CharacterList.Add(':');
            CharacterList.Add('@');
            CharacterList.Add('-');
            CharacterList.Add(',');
            CharacterList.Add('.');
            CharacterList.Add('/');
            CharacterList.Add('(');
            CharacterList.Add(')');
            CharacterList.Add('!');

            // An empty or blank-only ID passes. An empty ID is how the dependent fields become
            // read-only, as shown in ToneFrequency_Hz.
            if (strToValidate.Length == 0)
            {
                firstCharValid = true;
            }
            else
            {
                foreach (char theChar in strToValidate)
                {
                    // Checking stops at the first character that is not allowed. Only one error is
                    // sent per check, however many characters are bad.
                    if (!CharacterList.Contains(theChar))
                    {
                        firstCharValid = false;
                        self.SendInvalidError(CPSErrorCodes.ERR_GENERAL_SETTINGS_INVALIDID);
                        break;
                    }
                }
            }

            return firstCharValid;
        }

        /// <summary>
        /// Option board tone frequency editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable state, true/false</returns>
        [HostNode("Editable", "BR_CWIDTONEFREQSEL")]
        [HostNode("Editable", "BR_CWIDTXINT")]
        [HostNode("Editable", "BR_CWIDT2TMR")]
        [HostNode("Editable", "BR_CWIDRATE")]
        [HostNode("Editable", "BR_PLSTRIPEN")]
        public static bool ToneFrequency_Hz(INode self)
        {
            bool IdVaild = false;
            // Ignore leading blank characters
            if (String.IsNullOrEmpty((self.GetSibling("BR_CWID") as IStrField).Value.TrimStart(new char[] { })))
            {
                IdVaild = false;
            }
            else
            {
                IdVaild = true;
            }

            return IdVaild;

        }

        /// <summary>
        /// Digital Voter Peer ID editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable state, true/false</returns>
        [HostNode("Editable", "BR_VRPID")]
        [HostNode("Editable", "BR_VSF")]
        public static bool DigitalVoterPeerID(INode self)
        {
            bool isEditable = false;

            IListField votingMode = self.GetSibling("BR_VOTINGMODE") as IListField;
            // Only the digital satellite receiver mode makes the peer ID and the BR_VSF field
            // editable. Any mode key not listed here also leaves them read-only.
            if (votingMode.Value == BR_VOTINGMODE_Lov.NORMAL_REPEATER.Key)
            {
                isEditable = false;
            }
            else if (votingMode.Value == BR_VOTINGMODE_Lov.ANALOG_SATELLITE_RECEIVER.Key)
            {
                isEditable = false;
            }
            else if (votingMode.Value == BR_VOTINGMODE_Lov.DIGITAL_SATELLITE_RECEIVER.Key)
            {
                isEditable = true;
            }
            else if (votingMode.Value == BR_VOTINGMODE_Lov.DIGITAL_VOTER.Key)
            {
                isEditable = false;
            }

            return isEditable;
        }

        /// <summary>
        /// 'Feature Settings - Digital gain' visible
        /// </summary>
        /// <param name="self">Digital Mic Gain dB node</param>
        /// <returns>true or false</returns>
        [HostNode("Visible", "RC_IXTDIGFX")]
        [HostNode("Visible", "GPS_GPSEN")]
        [ProductCPVersion(Product = ProductFamily.RIO)]
        public static bool DigitalMicGain_dB_visible(INode self)
        {
            // For this product family, both nodes are always hidden.
            return false;
        }

        /// <summary>
        /// Imbalanced Coverage Indication ValidItemValue
        /// </summary>
        /// <param name="self">invoker</param>
        /// <param name="value">new value</param>
        /// <returns>valid or not</returns>
        [HostNode("Valid_ItemValue", "RC_IMBCVINDCT")]
        public static bool ImbalancedCoverageIndication_ValidItemValue(INode self, string value)
        {
            bool isVaild = true;
            var disableAllTonesNode = self.GetSibling("RC_DISABLEALLT") as IBoolField;
            if (disableAllTonesNode.Value)
            {
                // With all tones disabled, only the alert-bearing choices are refused. Any other
                // choice stays valid.
                if (value == RC_IMBCVINDCT_Lov.ALERTONLY.Key || value == RC_IMBCVINDCT_Lov.ALERTDISPLAY.Key)
                {
                    self.SendInvalidError(CPSErrorCodes.ERR_GENERAL_SETTINGS_DISABLE_ALL_ALERT_TONES);
                    isVaild = false;
                }
            }
            return isVaild;
        }

        /// <summary>
        /// Call Alert Tone Duration Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable state, true/false</returns>
        [HostNode("Editable", "SURC_CALLALTTNDUR")]
        [HostNode("Editable", "SURC_ARTSADBIDCTP")]
        [HostNode("Editable", "RC_CHCGCLKTNEN")]
        [HostNode("Editable", "SURC_TXTMSGALTTNDUR")]
        public static bool CallAlertToneDuration_sec_Editable(INode self)
        {
            // All four tone-related fields lock together whenever all alert tones are disabled.
            return !((self.GetSibling("RC_DISABLEALLT") as IBoolField).Value);
        }

        /// <summary>
        /// Delete watches node's editable
        /// </summary>
        /// <param name="self">invoker node</param>
        /// <returns>true if editable, false otherwise</returns>
        [HostNode("Editable", "RC_DELPERSISLRRPREQ")]
        public static bool Delete_Editable(INode self)
        {
            return (self.GetSibling("RC_SAVEPLRRPREQ") as IBoolField).Value;
        }

        /// <summary>
        /// Delete Value Setter
        /// </summary>
        /// <param name="self">the current node</param>
        [HostNode("PassiveValueSetter", "RC_DELPERSISLRRPREQ")]
        public static void Delete_ValueSetter(INode self)
        {
            var deleteField = self as IBoolField;
            // When the save flag is off, the delete flag is cleared so that a read-only field
            // cannot stay set.
            if (!Delete_Editable(self))
            {
                deleteField.Value = false;
            }
        }

        /// <summary>
        /// Delete Slow Rate Time Value Setter
        /// </summary>
        /// <param name="self">the current node</param>
        [HostNode("PassiveValueSetter", "RC_DELSLOWRATE")]
        public static void RC_DELSLOWRATE_ValueSetter(INode self)
        {
            IIntegerField RC_SHRTKEYDUREditable = self.GetSibling("RC_SHRTKEYDUR") as IIntegerField;
            IIntegerField RC_DELSLOWRATEEditable = self as IIntegerField;
            // The slow-rate time is raised only when it is below the short-key duration. When the
            // two are equal it is left unchanged, even though the loop would otherwise push it
            // higher.
            if (RC_SHRTKEYDUREditable.Value > RC_DELSLOWRATEEditable.Value)
            {
                int value = RC_DELSLOWRATEEditable.Value;
                // This steps up from the current value by the field's own step until the result is
                // strictly above the short-key duration. For example, with a current value of 3, a
                // step of 2 and a short-key duration of 7, it goes 3, 5, 7, 9 and stops at 9.
                while (value <= RC_SHRTKEYDUREditable.Value)
                {
                    value = value + RC_DELSLOWRATEEditable.StepOriginal;
                }
                // The stepped value is kept only while it stays within the field's original
                // maximum. With a maximum of 8 in the example above, 9 is rejected.
                if (value <= RC_DELSLOWRATEEditable.MaxOriginal)
                {
                    RC_DELSLOWRATEEditable.Value = value;
                }
                else if (RC_DELSLOWRATEEditable.MaxOriginal == RC_SHRTKEYDUREditable.Value)
                {
                    RC_DELSLOWRATEEditable.Value = RC_SHRTKEYDUREditable.Value;
                }
            }
        }

        /// <summary>
        /// Option board Call Identifier Enable editable
        /// </summary>
        /// <param name="self">invoker node</param>
        /// <returns>false</returns>
        [HostNode("Editable", "BR_CWIDEN")]
        [HostNode("Editable", "BR_CWIDDEV")]
        public static bool BR_CWIDEN_Editable(INode self)
        {
            // The enable and device flags are never user-editable. The enable flag follows the ID
            // through BR_CWIDEN_ValueSetter.
            return false;
        }

        /// <summary>
        /// Option board Call Identifier Enable valuesetter
        /// </summary>
        /// <param name="self">invoker node</param>
        [HostNode("PassiveValueSetter", "BR_CWIDEN")]
        public static void BR_CWIDEN_ValueSetter(INode self)
        {
            IStrField testField = self.GetSibling("BR_CWID") as IStrField;
            IBoolField enableField = self as IBoolField;
            // Unlike the editable rule, this tests the raw length without trimming. An ID made
            // only of blanks still turns the enable flag on.
            if (testField.Value.Length == 0)
            {
                enableField.Value = false;
            }
            else
            {
                enableField.Value = true;
            }
        }

        /// <summary>
        /// Password Password editable
        /// </summary>
        /// <param name="self">invoker node</param>
        /// <returns>true if editable, false otherwise</returns>
        [HostNode("Editable", "PSWD_PSWDDATA")]
        public static bool Password_Editable(INode self)
        {
            bool result = true;

            // The password data is editable only while the PSWD_RADIOLCEN flag is set.
            if ((self.GetSibling("PSWD_RADIOLCEN") as IBoolField).Value)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Convert string to int.
        /// </summary>
        /// <param name="str">the string should be converted to int</param>
        /// <returns>true if strin can convert to int. Other reslut is false</returns>
        private static bool ConvertStringToInt(string str)
        {
            bool result = false;
            string returnString = string.Empty;
            // The result is true only if every character parses as a single digit. An empty string
            // gives false because the loop never runs.
            foreach (char c in str)
            {
                try
                {
                    int.Parse(c.ToString(), NumberFormatInfo.InvariantInfo);
                    returnString += c.ToString();
                    result = true;
                }
                catch (Exception)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// RC_FPPPWD editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable</returns>
        [HostNode("Editable", "RC_FPPPWD")]
        public static bool Password_RC_FPPPWD_Editable(INode self)
        {
            bool isEditable = false;
            // The front-panel password is editable only in dealer mode.
            if ((self.GetSibling("RC_FPPMDSET") as IListField).Value == RC_FPPMDSET_Lov.DEALERMODE.Key)
            {
                isEditable = true;
            }
            else
            {
                 isEditable = false;
            }
            return isEditable;
        }

        /// <summary>
        /// validation check can only contain single digit hex numbers abcdef and 1,2,3,4,5,6,7,8,9,0.
        /// </summary>
        /// <param name="str">string need to check</param>
        /// <returns>true valid. false invalid</returns>
        private static bool CheckValueValid(string str)
        {
            // This matches exactly one character, either a digit or an upper-case A to F. Longer
            // strings and lower-case letters do not match.
            Regex deviceAddressRegex1 = new Regex("^[A-F0-9]$");
            return deviceAddressRegex1.IsMatch(str);
        }

        /// <summary>
        /// Out of Range Indication valid check
        /// </summary>
        /// <param name="self">invoker node</param>
        /// <param name="value">being check New Value</param>
        /// <returns>valid or not</returns>
        [ProductCPVersion(Product = ProductFamily.RIO)]
        [HostNode("Valid_ItemValue", "RC_OORIND")]
        public static bool OutofRangeIndication_ValidItemValue(INode self, string value)
        {
            bool isVaild = true;
            var disableAllTonesNode = self.GetSibling("RC_DISABLEALLT") as IBoolField;
            if (disableAllTonesNode.Value)
            {
                // This is the same rule as for imbalanced coverage, but it sends the generic
                // invalid-value error instead.
                if (value == RC_OORIND_Lov.ALERTONLY.Key || value == RC_OORIND_Lov.ALERTDISPLAY.Key)
                {
                    isVaild = false;
                }
            }

            if (!isVaild)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_INVALID_VALUE);
            }
            return isVaild;
        }

        /// <summary>
        /// Out Of Range Indication Visible
        /// </summary>
        /// <param name="self">invoker </param>
        /// <returns>true|false</returns>
        [ProductCPVersion(Product = ProductFamily.IVHubLite | ProductFamily.WALKIE_TALKIE_MD785 | ProductFamily.MATTHEW)]
        [HostNode("Visible", "RC_OORIND")]
        public static bool OutofRangeIndication_Visible(INode self)
        {
            // For the listed product families, this field is always hidden.
            return false;
        }

        /// <summary>
        /// Low Battery LED Indication Tone Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable state, true/false</returns>
        [HostNode("Editable", "RC_TXLOWBATTLED")]
        [HostNode("Editable", "RC_TXLED")]
        public static bool RC_TXLOWBATTLED_Editable(INode self)
        {
            bool Edit = false;

            // Disabling the LEDs locks both LED indication fields.
            if ((self.GetSibling("RC_DISENLED") as IBoolField).Value)
            {
                Edit = false;
            }
            else
            {
                Edit = true;
            }
            return Edit;
        }

        /// <summary>
        /// Noise Suppression PassiveValueSetter
        /// </summary>
        /// <param name="self">invoker</param>
        [HostNode("PassiveValueSetter", "RC_NSPPREN")]
        public static void RC_NSPPREN_valuesetter(INode self)
        {
            IListField noiseCanceler = self.GetSibling("RC_NOISESUPPRESSOR") as IListField;
            IIntegerField noiseSuppressionPriority = self as IIntegerField;

            if (noiseCanceler.Value == RC_NOISESUPPRESSOR_Lov.BASIC.Key
                || noiseCanceler.Value == RC_NOISESUPPRESSOR_Lov.ENHANCED_AUTO.Key)
            {
                // The priority is 1 only for the BASIC and ENHANCED_AUTO suppressor choices. Every
                // other choice, including one not listed here, gives 0.
                noiseSuppressionPriority.Value = 1;
            }
            else
            {
                noiseSuppressionPriority.Value = 0;
            }
        }

        /// <summary>
        /// Individual Call Inhibit Period(sec) Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable state, true/false</returns>
        [HostNode("Editable", "RC_RDINHIBITPERSIT")]
        public static bool RC_RDINHIBITPERSIT_Editable(INode self)
        {
            bool isEditable = false;

            // Only the TRUE list key unlocks the inhibit period.
            if ((self.GetSibling("RC_RDINHIBITSTATE") as IListField).Value == RC_RDINHIBITSTATE_Lov.TRUE.Key)
            {
                isEditable = true;
            }
            return isEditable;
        }

        /// <summary>
        /// Talk Permit Tone Enable Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable state, true/false</returns>
        [HostNode("Editable", "PRW_TPTEN")]
        public static bool TalkPermitTone_PRW_TPTEN_Editable(INode self)
        {
            bool Edit = false;

            // Disabling all tones also locks the talk permit tone enable flag.
            if ((self.GetSibling("RC_DISABLEALLT") as IBoolField).Value)
            {
                Edit = false;
            }
            else
            {
                Edit = true;
            }
            return Edit;
        }

        /// <summary>
        /// Receive editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable or not</returns>
        [HostNode("Editable", "RC_DMBATTSVROPEN")]
        public static bool Receive_Edit(INode self)
        {
            IBoolField batterySaver = self.GetSibling("RC_BATTERYSAVEPREEN") as IBoolField;
            bool Edit = false;
            if (batterySaver.Value)
            {
                Edit = true;
            }
            return Edit;
        }

        /// <summary>
        /// Receive ValueSetter
        /// </summary>
        /// <param name="self">the current node</param>
        [HostNode("PassiveValueSetter", "RC_DMBATTSVROPEN")]
        public static void Receive_ValueSetter(INode self)
        {
            // Turning battery saving off clears this flag, to match the rule in Receive_Edit.
            if (!(self.GetSibling("RC_BATTERYSAVEPREEN") as IBoolField).Value)
            {
                (self as IBoolField).Value = false;
            }
        }

        /// <summary>
        ///  Notification Tone for Man Down and Lone Worker functions Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable state, true/false</returns>
        [HostNode("Editable", "RC_ESCALRTEN")]
        [HostNode("Editable", "RC_DIGCFIENABLE")]
        [HostNode("Editable", "RC_GUITPT")]
        public static bool EscalertTone_Edit(INode self)
        {
            IBoolField allTone = self.GetSibling("RC_DISABLEALLT") as IBoolField;
            bool Edit = false;
            if (!allTone.Value)
            {
                Edit = true;
            }
            return Edit;
        }

        /// <summary>
        /// External Clock Frequency (MHz)Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable state, true/false</returns>
        [HostNode("Editable", "ACBK_EXTCLKFREQ")]
        public static bool ExternalClockFrequency_Editable(INode self)
        {
            IListField REFCLKTYPE = self.GetSibling("ACBK_REFCLKTYPE") as IListField;
            bool frenquency = true;
            // Only the internal-only reference clock locks the frequency. Every other clock type
            // leaves it editable.
            if (REFCLKTYPE.Value == ACBK_REFCLKTYPE_Lov.INTERNALONLY.Key)
            {
                frenquency = false;
            }
            return frenquency;
        }

        /// <summary>
        /// Charger Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>true/false</returns>
        [HostNode("Editable", "PSUAPP_CHARGER_ENABLE")]
        [HostNode("Editable", "PSUAPP_DC_PRIMARY_SOURCE")]
        public static bool Charger_Editable(INode self)
        {
            bool result = true;
            // DC-only mode locks both the charger enable field and the DC primary source field.
            if ((self.GetSibling("RC_DCONLYMODE") as IBoolField).Value)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Charger power status Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>true/false</returns>
        [HostNode("Editable", "BR_DCTXPWER12V")]
        public static bool DCTXPower12V_W_Editable(INode self)
        {
            bool isEditable = true;

            var dcSystemNominal = self.GetSibling("PSUAPP_DCSYSNOM") as IListField;
            // A list value that is neither 12 V nor 24 V leaves this field editable, because the
            // default is true.
            if (dcSystemNominal.Value == PSUAPP_DCSYSNOM_Lov.VOLT12.Key)
            {
                isEditable = true;
            }
            else if (dcSystemNominal.Value == PSUAPP_DCSYSNOM_Lov.VOLT24.Key)
            {
                isEditable = false;
            }

            return isEditable;
        }

        /// <summary>
        /// Charger power status Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>true/false</returns>
        [HostNode("Editable", "BR_DCTXPOWER3")]
        public static bool DCTXPower24V_W_Editable(INode self)
        {
            bool isEditable = true;
            IListField PSUAPP_DCSYSNOM = self.GetSibling("PSUAPP_DCSYSNOM") as IListField;
            // This is the inverse of the 12 V rule. It also defaults to editable for any other
            // nominal value.
            if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT12.Key)
            {
                isEditable = false;
            }
            else if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT24.Key)
            {
                isEditable = true;
            }

            return isEditable;
        }

        /// <summary>
        /// Output charger voltage 12V Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>true/false</returns>
        [HostNode("Editable", "PSUAPP_OUTPUT_CHARGER_VOLTAGE_0")]
        public static bool OutputChargerVoltage_12V_Editable(INode self)
        {
            bool isEditable = false;
            bool mode = (self.GetSibling("RC_DCONLYMODE") as IBoolField).Value;
            bool enable = (self.GetSibling("PSUAPP_CHARGER_ENABLE") as IBoolField).Value;
            // The charger voltage fields need DC-only mode off and the charger on. Only then does
            // the nominal system voltage choose between the 12 V and 24 V fields.
            if (!mode && enable)
            {
                IListField PSUAPP_DCSYSNOM = self.GetSibling("PSUAPP_DCSYSNOM") as IListField;
                if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT12.Key)
                {
                    isEditable = true;
                }
                else if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT24.Key)
                {
                    isEditable = false;
                }
            }

            return isEditable;
        }

        /// <summary>
        /// Output charger voltage 24V Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>true/false</returns>
        [HostNode("Editable", "PSUAPP_OUTPUT_CHARGER_VOLTAGE_1")]
        public static bool OutputChargerVoltage_24V_Editable(INode self)
        {

            bool isEditable = false;
            bool mode = (self.GetSibling("RC_DCONLYMODE") as IBoolField).Value;
            bool enable = (self.GetSibling("PSUAPP_CHARGER_ENABLE") as IBoolField).Value;
            // This is the same gate as for the 12 V field. With a nominal voltage that is neither
            // listed value, it stays read-only.
            if (!mode && enable)
            {
                IListField PSUAPP_DCSYSNOM = self.GetSibling("PSUAPP_DCSYSNOM") as IListField;
                if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT12.Key)
                {
                    isEditable = false;
                }
                else if (PSUAPP_DCSYSNOM.Value == PSUAPP_DCSYSNOM_Lov.VOLT24.Key)
                {
                    isEditable = true;
                }
            }

            return isEditable;
        }

        /// <summary>
        /// check Output charger voltage Editable
        /// if DC only mode is disabled and charge is emnable, return true. 
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>true/false</returns>
        [HostNode("Editable", "PSUAPP_OUTPUT_CHARGER_VOLTAGE")]
        public static bool ChargerVoltage_Editable(INode self)
        {
            bool isEditable = true;
            bool mode = (self.GetSibling("RC_DCONLYMODE") as IBoolField).Value;
            bool enable = (self.GetSibling("PSUAPP_CHARGER_ENABLE") as IBoolField).Value;
            // This gate covers only the mode and the charger state. The nominal voltage is not
            // checked here.
            if (mode || !enable)
            {
                isEditable = false;
            }
            return isEditable;
        }

        //<summary>
        //GNSS Configuration and Commissioning Block Selection Editable
        //</summary>
        //<param name="self">invoker</param>
        //<returns>GNSS Configuration and Commissioning Block Selection editable state, true/false</returns>

        [ProductCPVersion(Product = ProductFamily.IVHubPeacekeeper)]
        [ProductCPVersion(Product = ProductFamily.IVHubLite)]
        [HostNode("Editable", "GNSSCFGCMPBLK_USERSELECTION")]
        public static bool GNSSCFGCMPBLK_USERSELECTION_Editable(INode self)
        {
            // GNSS block selection is editable exactly when GPS is enabled.
            bool isEditable = (self.GetSibling("GPS_GPSEN") as IBoolField).Value;
            if (!isEditable)
            {
                return false;
            }
            return true;
        }

        //<summary>
        //Selection of Secure seSecure Sign-in ID
        //</summary>
        //<param name="self">invoker</param>
        //<returns>Secure Sign-in ID editable state, true/false</returns>

        [HostNode("Editable", "SURC_SECURESIGNINID")]
        public static bool SecureSignInID_Editable(INode self)
        {
            // The sign-in ID is editable exactly when login capability is on.
            bool isEditable = (self.GetSibling("SURC_LOGINCAPABILITY") as IBoolField).Value;
            if (isEditable)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if Analog mic AGC is enabled, false if Analog mic AGC is disabled
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>return true or false</returns>
        private static bool IsAnalogMicAGCEnabled(INode self)
        {
            return (self.GetSibling("RC_INTMICAGCEN") as IBoolField).Value;
        }


        /// <summary>
        /// Feature Settings - Analog Microphone Gain (dB) Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns></returns>
        [HostNode("Editable", "RC_INTANLGFX")]
        [ProductCPVersion(Product = ProductFamily.RIO | ProductFamily.MATTHEW)]
        public static bool AnalogMicGain_dB_MatPho_Editable(INode self)
        {
            // Manual analog gain is locked while automatic gain control is on.
            if (IsAnalogMicAGCEnabled(self))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true if Digital mic AGC is enabled, false if Digital mic AGC is disabled
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>return true or false</returns>
        private static bool IsDigitalMicAGCEnabled(INode self)
        {
            return (self.GetSibling("RC_DGTLMICAGCEN") as IBoolField).Value;
        }

        /// <summary>
        /// Feature Settings - Digital gain Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns></returns>
        [HostNode("Editable", "RC_IXTDIGFX")]
        [ProductCPVersion(Product = ProductFamily.MATTHEW)]
        public static bool DigitalMicGain_dB_Mat_Editable(INode self)
        {
            // Manual digital gain is locked while digital automatic gain control is on.
            if (IsDigitalMicAGCEnabled(self))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// RC_FPPPWD pre-check
        /// </summary>
        /// <param name="self">invoker</param>
        /// <param name="value">new value need check</param>
        /// <returns>true or false</returns>
        [HostNode("PreCheck4SetValue", "RC_FPPPWD")]
        public static bool Password_RC_FPPPWD_PreCheck(INode self, string value)
        {
            int maxLength = (self as IStrField).MaxLength;
            // The length must exactly equal the field's maximum, so shorter entries are refused
            // before the digit test.
            if (value.Length != maxLength)
            {
                self.PostVolatileMessage(MessageLevel.Info, CPSErrorCodes.PASSWORD_NO_EIGHT_DIGIT);
                return false;
            }
            ulong parsePasswordString = 0;
            // ulong.TryParse with default styles accepts only a value that parses as an unsigned
            // integer. A value such as "12AB34CD" fails.
            if (!ulong.TryParse(value, out parsePasswordString))
            {
                self.PostVolatileMessage(MessageLevel.Info, CPSErrorCodes.PASSWORD_HAS_NO_HEX);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Password password pre-check
        /// </summary>
        /// <param name="self">invoker</param>
        /// <param name="value">new value need check</param>
        /// <returns>true or false</returns>
        [HostNode("PreCheck4SetValue", "PSWD_PSWDDATA")]
        public static bool Password_Password_PreCheck(INode self, string value)
        {
            int maxLength = (self as IStrField).MaxLength;
            // Here only the exact length is enforced. Any characters are accepted.
            if (value.Length != maxLength)
            {
                self.PostVolatileMessage(MessageLevel.Info, CPSErrorCodes.PASSWORD_NO_EIGHT_DIGIT_SPA);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 'Emergency Search Tone Volume(1 High - 5 Low )'Editable(Alarm volume&amp;search tone(1 high to 5 low))
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable</returns>
        [HostNode("Editable", "SURC_EMERGENCYSEARCHTONEVOLUME")]
        public static bool SURC_EMERGENCYSEARCHTONEVOLUME_Editable(INode self)
        {
            // Volume and speaker selection both depend on the emergency search tone control flag.
            if ((self.GetSibling("SURC_EMERGENCYSEARCHTONECONTROL") as IBoolField).Value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Emergency Search Tone Speaker Select Editable(choose speaker)
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>true/false</returns>
        [HostNode("Editable", "SURC_EMERGENCYSEARCHTONESPEAKERSELECT")]
        public static bool SURC_EMERGENCYSEARCHTONESPEAKERSELECT_Editable(INode self)
        {
            if ((self.GetSibling("SURC_EMERGENCYSEARCHTONECONTROL") as IBoolField).Value)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Codeplug password security policy Editable
        /// </summary>
        /// <param name="self">invoker</param>
        /// <returns>editable state, true/false</returns>
        [HostNode("Editable", "RC_CODEPLUGPASSWORDPOLICY")]
        public static bool CheckforPassword_Editable(INode self)
        {
            // An empty codeplug password locks the policy, and the value setter below forces the
            // policy to NONE.
            if ((self.GetSibling("RC_CPPASSWORD") as IStrField).Value == "")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Codeplug password security policy valuesetter
        /// </summary>
        /// <param name="self">invoker node</param>
        [HostNode("PassiveValueSetter", "RC_CODEPLUGPASSWORDPOLICY")]
        public static void CheckforPassword_valuesetter(INode self)
        {
            if ((self.GetSibling("RC_CPPASSWORD") as IStrField).Value == "")
            {
                (self as IListField).Value = RC_CODEPLUGPASSWORDPOLICY_Lov.NONE.Key;
            }
        }

        /// <summary>
        /// Codeplug password security policy valid item value
        /// </summary>
        /// <param name="self">invoker node</param>
        /// <param name="value">current value</param>
        [ProductCPVersion(Product = ProductFamily.BobcatCenturion | ProductFamily.HiltonBobcatLite | ProductFamily.ROCS | ProductFamily.MATTHEW)]
        [HostNode("Valid_ItemValue", "RC_CODEPLUGPASSWORDPOLICY")]
        public static bool CheckforPassword_ValidItemValue(INode self, string value)
        {
            bool isVaild = true;

            // Once a password is set, NONE is refused as a policy choice, so a password always
            // keeps a non-NONE policy.
            if ((self.GetSibling("RC_CPPASSWORD") as IStrField).Value != "" &&
                value == RC_CODEPLUGPASSWORDPOLICY_Lov.NONE.Key)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_PASSWORD_POLICY);
                isVaild = false;
            }
            return isVaild;
        }

        /// <summary>
        /// Password Threshold valuesetter
        /// </summary>
        /// <param name="self">invoker node</param>
        [HostNode("PassiveValueSetter", "RC_PASSWORDTHRESHOLD")]
        public static void RC_PASSWORDTHRESHOLD_valuesetter(INode self)
        {
            // Any policy other than the enhanced one resets the threshold to its default. The
            // threshold is editable only under the enhanced policy.
            if ((self.GetSibling("RC_CODEPLUGPASSWORDPOLICY") as IListField).Value
                != RC_CODEPLUGPASSWORDPOLICY_Lov.ENHANCED_PASSWORD_POLICY.Key)
            {
                (self as IIntegerField).Reset();
            }
        }

        /// <summary>
        /// Radio name
        /// </summary>
        /// <param name="self">invoker node</param>
        /// <param name="value">the value to check</param>
        /// <returns>true if valid</returns>
        [ProductCPVersion(Product = ProductFamily.BobcatCenturion | ProductFamily.HiltonBobcatLite | ProductFamily.ROCS)]
        [HostNode("PreCheck4SetValue", "RC_RADIOALIAS_CPS", EnabledInRMMode = false)]
        public static bool RadioName_PreCheck(INode self, string value)
        {
            // Null and empty names are refused. A name made only of blanks passes this check.
            if (string.IsNullOrEmpty(value))
            {
                self.PostVolatileMessage(MessageLevel.Info, CPSErrorCodes.ERR_RADIO_NAME_BLANK);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Password Threshold editable
        /// </summary>
        /// <param name="self">invoker node</param>
       /// <returns>editable result</returns>
        [HostNode("Editable", "RC_PASSWORDTHRESHOLD")]
        public static bool RC_PASSWORDTHRESHOLD_Editable(INode self)
        {
            if ((self.GetSibling("RC_CODEPLUGPASSWORDPOLICY") as IListField).Value
                == RC_CODEPLUGPASSWORDPOLICY_Lov.ENHANCED_PASSWORD_POLICY.Key)
            {
                return true;
            }
            return false;
        }
    }
}
