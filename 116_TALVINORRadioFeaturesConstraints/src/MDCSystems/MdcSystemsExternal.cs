/*
 * Defines the external constraint rules for the MDC system records: whether the emergency alarm
 * type and sticky revert alert can be edited, which alarm type and revert channel values are
 * allowed, and which characters the system alias may use. Each public method is tied by its
 * attributes to one field id and one check kind, and reads the record sets those attributes name.
 * The alarm type rules share InUsed, and both revert channel prepend helpers read conventional
 * personality records. Validation methods send a CPS error code before they return false.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.MDCSystems
{
    [ConstraintSettingClass(@"MDCSystems", ConstraintLevel.External)]
    public static class MdcSystemsExternal
    {
        [HostNode("Editable", "MDCSYS_EMGCYATYPE")]
        [ReferSet("ConventionalPersonality", Optional = true)]
        public static bool AlarmType_Editable(INode self)
        {
            // The alarm type can be edited only while some conventional personality refers to this
            // MDC system record.
            return InUsed(self);
        }

        [HostNode("Editable", "MDCSYS_MDCEMRSTKRVTALT")]
        [ReferSetAttribute("GeneralSettings")]
        public static bool StickyRevertAlert_Editable(INode self)
        {
            // While the general settings disable all tones, the sticky revert alert is locked.
            if (self.CreateGeneralSettingsFields().DisableAllTonesEnabled())
            {
                return false;
            }

            return true;
        }

        [HostNode("Valid_ItemValue", "MDCSYS_EMGCYATYPE")]
        [ReferSet("ConventionalPersonality", Optional = true)]
        public static bool AlarmType_ItemValid(INode self, string itemValue)
        {
            // An MDC system that nothing uses may only hold the Disabled alarm type; any other
            // value is rejected.
            if (!InUsed(self) && itemValue != MDCSYS_EMGCYATYPE_Lov.STR_DISABLED.Key)
            {
                self.SendInvalidError(CPSErrorCodes.MDCSYS_EMGCYATYPE_SHOULD_BE_DISABLED);
                return false;
            }

            return true;
        }

        private static bool InUsed(INode self)
        {
            // The referring fields are looked up on the parent record, the MDC system record that
            // owns this field.
            var mdcConventional = self.Parent.Cast<IRecord>().ListAllReferFieldsInSet("ConventionalPersonality");

            foreach (IRefField cp in mdcConventional)
            {
                // Only a reference through a personality's TX signaling system field counts as
                // use.
                if (cp.Name == "CP_TXSIGSYSIT")
                {
                    return true;
                }
            }

            return false;
        }

        [HostNode("Valid_Record", "MDCSYS_MDCEMGCYPERS")]
        [ReferSet("ConventionalPersonality")]
        [ReferSet("ZoneItems")]
        public static bool RevertChannel_ItemValid(INode self, IRecord record)
        {
            return self.CreateMdcSystemsFields().IsSelectedRevertChannelValid(record, true);
        }

        [HostNode("Valid_PrependValue", "MDCSYS_MDCEMGCYPERS")]
        [ReferSetAttribute("ConventionalPersonality")]
        public static bool RevertChannel_PrependValid(INode self, string itemValue)
        {
            // Only the Selected prepend value is checked; every other prepend value passes.
            if (itemValue == MDCSYS_MDCEMGCYPERS_Lov.SELECTED.Key)
            {
                // Scans every top-level conventional personality; one matching record is enough to
                // reject Selected.
                bool isVPM = self.GetRecSetOfTopLevel("ConventionalPersonality").Any(c =>
                {
                    IField field = c.GetField("CP_CBCHANNEL");
                    if (field != null && field.Cast<IListField>().Value == CP_CBCHANNEL_Lov.CBCHANNEL.Key)
                    {
                        return false;
                    }

                    // CB channels and non-analog channels are skipped.
                    if (!c.IsAnalogChannel())
                    {
                        return false;
                    }

                    return RevertChannel_PrependValid_Mdc(c);
                });

                if (isVPM)
                {
                    self.SendInvalidError(CPSErrorCodes.MDCSYS_MDCEMGCYPERS_NEED_PPD);
                }

                return !isVPM;
            }

            return true;
        }

        private static bool RevertChannel_PrependValid_Mdc(IRecord c)
        {
            // A personality matches when its TX signaling field holds a prepend value, or when it
            // refers to a set other than MDCSystems. A direct MDCSystems reference does not match.
            IRefField fldTxSigSys = c.GetFieldNotNull<IRefField>("CP_TXSIGSYSIT");
            if (fldTxSigSys.IsValuePrepend)
            {
                return true;
            }

            if (fldTxSigSys.CurReferSetType != "MDCSystems")
            {
                return true;
            }

            return false;
        }

        [HostNode("Valid", "MDCSYS_MDCSYSALIAS")]
        [ReferSet("VirtualRadioModel")]
        [ProductCPVersion(Product = ProductFamily.TSV765)]
        public static bool SystemNameValid(INode self)
        {
            // The alias check only runs when at least one virtual radio model is a Tonga model.
            if (self.GetVirtualRadioModelSet().IsAnyTonga())
            {
                if (!self.Cast<IStrField>().Value.IsTongaAliasValid())
                {
                    self.SendInvalidError(CPSErrorCodes.ALIAS_SHOULD_BE_TONGA_CHARACTER);
                    return false;
                }
            }

            return true;
        }
    }
}
