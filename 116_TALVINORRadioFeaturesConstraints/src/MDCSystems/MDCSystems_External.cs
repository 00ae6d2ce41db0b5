/*
 * Enforces equipment-level rules on an MDC system record that depend on other record sets:
 * ConventionalPersonality, GeneralSettings and VirtualRadioModel. Whether the alarm type can be
 * edited, and which alarm type values pass, both rest on InUsed, which scans the reference fields
 * pointing at this record. The prepend check on the revert channel looks at every conventional
 * personality. Alias validation only happens for certain device kinds. Each failing rule first
 * reports a code through SendInvalidError and then returns false.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Linq;


namespace TALVINOR.RadioFeatures.Constraints.MDCSystems
{
    [ConstraintSettingClass("MDCSystems", ConstraintLevel.Equipment)]
    public static class MDCSystems_External
    {

        #region Editable
        /// <summary>
        /// The alarm type is editable only while at least one conventional personality refers to
        /// this record through CP_TXSIGSYSIT, as InUsed finds it.
        /// </summary>
        [HostNode("Editable", "MDCSYS_EMGCYATYPE")]
        [ReferSet("ConventionalPersonality", Optional = true)]
        public static bool AlarmType_Editable(INode self)
        {
            //If the alarm type is used by any of the convential personalities, limit the options
            return InUsed(self);
        }

        [HostNode("Editable", "MDCSYS_MDCEMRSTKRVTALT")]
        [ReferSet("GeneralSettings")]
        public static bool StickyRevertAlert_Editable(INode self)
        {
            // The first GeneralSettings record must exist and must hold RC_DISABLEALLT as a bool
            // field, because the cast result is dereferenced without a check.
            if ((self.GetRecSetOfTopLevel("GeneralSettings")[0].GetField("RC_DISABLEALLT") as IBoolField).Value)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Valid_ItemValue
        [HostNode("Valid_ItemValue", "MDCSYS_EMGCYATYPE")]
        [ReferSet("ConventionalPersonality", Optional = true)]
        public static bool AlarmType_ItemValid(INode self, string itemValue)
        {
            // An unreferenced record only accepts DISABLED, so choosing REGULAR there sends the
            // error and returns false. A referenced record accepts every item.
            bool result = true;
            //If the alarm type is not used by any conventional personalities, only DISABLED is valid
            if (!InUsed(self) && itemValue != MDCSYS_EMGCYATYPE_Lov.STR_DISABLED.Key)
            {
                self.SendInvalidError(CPSErrorCodes.MDCSystemsError_EmergencyAlarmTypeConventionalPersonality);
                result = false;
            }

            return result;
        }

        private static bool InUsed(INode self)
        {
            // The reference fields come from the parent record, filtered to the
            // ConventionalPersonality set. The first field named CP_TXSIGSYSIT returns true. An
            // empty list, or one holding only other names, returns false.
            foreach (IRefField refField in (self.Parent as IRecord).ListAllReferFieldsInSet("ConventionalPersonality"))
            {
                //Find the usage in conventional personalities
                //The following references can be used in conventional personalities, only care about the usage of conventional personalities.
                if (refField.Name == "CP_TXSIGSYSIT")
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Valid_Record

        [HostNode("Valid_Record", "MDCSYS_MDCEMGCYPERS")]
        [ReferSet("ConventionalPersonality"),ReferSet("ZoneItems")]
        public static bool RevertChannel_ItemValid(INode self, IRecord record)
        {
            // The whole check is delegated to MDC_Utility, with true as the third argument.
            return MDC_Utility.IsSelectedRevertChannelValid(self, record, true);
        }

        [HostNode("Valid_PrependValue", "MDCSYS_MDCEMGCYPERS")]
        [ReferSet("ConventionalPersonality")]
        public static bool RevertChannel_PrependValid(INode self, string itemValue)
        {
            // Only the SELECTED prepend choice needs the personality scan. Every other choice
            // passes straight away.
            if (itemValue != MDCSYS_MDCEMGCYPERS_Lov.SELECTED.Key)
            {
                return true;
            }

            var refToHostlist = self.GetRecSetOfTopLevel("ConventionalPersonality");
            // A single matching personality is enough to block SELECTED. For example, a
            // personality that is ANLGCONV, is not on CBCHANNEL, and has a prepended CP_TXSIGSYSIT
            // matches.
            var isPrependValue = refToHostlist.Any(c =>
            {
                // A personality without CP_CBCHANNEL skips this test and goes on to the
                // personality type check.
                IField cpLHomeChannelFld = c.GetField("CP_CBCHANNEL");
                if (cpLHomeChannelFld != null)
                {
                    string cpLHomeChannel = (cpLHomeChannelFld as IListField).Value;
                    if (cpLHomeChannel == CP_CBCHANNEL_Lov.CBCHANNEL.Key)
                    {
                        return false;
                    }
                }

                string cpPersonalityType = (c.GetField("CP_PERSTYPE") as IListField).Value;
                if (cpPersonalityType != CP_PERSTYPE_Lov.ANLGCONV.Key)
                {
                    return false;
                }
                IRefField cpTxTslParameterTgtHA = c.GetField("CP_TXSIGSYSIT") as IRefField;
                if (cpTxTslParameterTgtHA.IsValuePrepend)
                {
                    return true;
                }
                // The reference also counts when it points into a set other than MDCSystems.
                if (cpTxTslParameterTgtHA.CurReferSetType != "MDCSystems")
                {
                    return true;
                }

                return false;
            });

            // The error is sent once, however many personalities match, and the result is the
            // inverse of the match.
            if (isPrependValue)
            {
                self.SendInvalidError(CPSErrorCodes.MDCSystemsError_EmergencyRevertChannelConventionalPersonality);
            }

            return !isPrependValue;
        }

        #endregion
        
        #region Valid
        [HostNode("Valid", "MDCSYS_MDCSYSALIAS")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersionAttribute(Product = ProductFamily.TETRA)]
        public static bool SystemNameValid(INode self)
        {
            // The first VirtualRadioModel record decides the device kind. For any other device
            // kind, every system name passes.
            IRecord deviceRecord = (self.GetRecSetOfTopLevel("VirtualRadioModel"))[0];
            if (DeviceRelatedUtil.IsTonga(deviceRecord) || DeviceRelatedUtil.IsTongaP(deviceRecord))
            {
                var sysName = (self as IStrField).Value;
                if (!DeviceRelatedUtil.IsTongaAliasValid(sysName))
                {
                    self.SendInvalidError(CPSErrorCodes.WaveSystemName);
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
