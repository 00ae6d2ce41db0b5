/*
 * Gates editing of the talkgroup ID and the 20 per-site enable fields, and adding and deleting
 * TalkgroupsListItems records, on one shared precheck. The precheck reads the first record of the
 * LinkEstablishment set and the first record of the Talkgroups set. Items can be changed only when
 * the repeater type is MSCONTROLLER and BR_LCPRPTRAWATEN is false.
 */
using System;
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.TalkgroupsListItems
{
    [ConstraintSettingClass("TalkgroupsListItems", ConstraintLevel.External)]
    public static class TalkgroupsListItemsExternal
    {
        [ReferSetAttribute("LinkEstablishment")]
        [ReferSetAttribute("Talkgroups")]
        [HostNode("Editable", "LRWAT_TGID")]
        [HostNode("Editable", "LRWAT_WDARST1EN")]
        [HostNode("Editable", "LRWAT_WDARST2EN")]
        [HostNode("Editable", "LRWAT_WDARST3EN")]
        [HostNode("Editable", "LRWAT_WDARST4EN")]
        [HostNode("Editable", "LRWAT_WDARST5EN")]
        [HostNode("Editable", "LRWAT_WDARST6EN")]
        [HostNode("Editable", "LRWAT_WDARST7EN")]
        [HostNode("Editable", "LRWAT_WDARST8EN")]
        [HostNode("Editable", "LRWAT_WDARST9EN")]
        [HostNode("Editable", "LRWAT_WDARST10EN")]
        [HostNode("Editable", "LRWAT_WDARST11EN")]
        [HostNode("Editable", "LRWAT_WDARST12EN")]
        [HostNode("Editable", "LRWAT_WDARST13EN")]
        [HostNode("Editable", "LRWAT_WDARST14EN")]
        [HostNode("Editable", "LRWAT_WDARST15EN")]
        [HostNode("Editable", "LRWAT_WDARST16EN")]
        [HostNode("Editable", "LRWAT_WDARST17EN")]
        [HostNode("Editable", "LRWAT_WDARST18EN")]
        [HostNode("Editable", "LRWAT_WDARST19EN")]
        [HostNode("Editable", "LRWAT_WDARST20EN")]
        public static bool CallID_Editable(INode self)
        {
            return TalkgroupsListItems_Precheck(self);
        }

        [HostNode("AddPrecheck", "RecSet")]
        [ReferSetAttribute("LinkEstablishment")]
        [ReferSetAttribute("Talkgroups")]
        public static bool TalkgroupsListItems_Add_Precheck(INode self)
        {
            return TalkgroupsListItems_Precheck(self);
        }

        [HostNode("DelPrecheck", "RecSet")]
        [ReferSetAttribute("LinkEstablishment")]
        [ReferSetAttribute("Talkgroups")]
        public static bool TalkgroupsListItems_Del_Precheck(INode self, IRecord delRecord)
        {
            // delRecord is not inspected, so any record may be deleted once the precheck passes,
            // unlike the tail-only rule for site items.
            return TalkgroupsListItems_Precheck(self);
        }

        private static bool TalkgroupsListItems_Precheck(INode self)
        {
            // Both top-level sets are indexed at 0 without a count check, so each must hold a
            // record.
            INode linkEstablishmentRecord =
                self.GetRecSetOfTopLevel("LinkEstablishment")[0];
            String mtstrepeatertype =
                linkEstablishmentRecord.GetFieldNotNull<IListField>("MTST_REPEATERTYPE").Value;
            // The repeater type is checked first, so the Talkgroups set is read only on a
            // controller.
            if (mtstrepeatertype != MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                return false;
            }

            INode talkGroupRecord =
                self.GetRecSetOfTopLevel("Talkgroups")[0];
            bool brLcpRptrAwaTen =
                talkGroupRecord.GetFieldNotNull<IBoolField>("BR_LCPRPTRAWATEN").Value;
            // A true flag locks the list even on a controller; true is returned only when both
            // conditions hold.
            if (brLcpRptrAwaTen)
            {
                return false;
            }
            return true;
        }
    }
}
