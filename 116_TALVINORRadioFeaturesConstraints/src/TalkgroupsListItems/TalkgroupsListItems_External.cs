/*
 * Gates editing of the talkgroup ID and the twenty WDARST enable fields, adding records and
 * deleting a record in the TalkgroupsListItems set through one private check. The check passes
 * only when the first LinkEstablishment record's MTST_REPEATERTYPE is MSCONTROLLER and the first
 * Talkgroups record's BR_LCPRPTRAWATEN flag is false. Every entry point returns that result
 * unchanged.
 */
using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Consts;


namespace TALVINOR.RadioFeatures.Constraints.TalkgroupsListItems
{
	/// <summary>
	/// constraints of TalkgroupsListItems!
	/// </summary>
	/// <remarks>
	/// Response for data outward effect.
	/// </remarks>
	[ConstraintSettingClass("TalkgroupsListItems", ConstraintLevel.ExternalSubset)]
    public static class TalkgroupsListItems_External
    {
        #region BR_LRWAT_FIELDS_EDITABLE
        /// <summary>
        /// Member Call ID editable
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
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
        [ReferSet("LinkEstablishment")]
        [ReferSet("Talkgroups")]
		public static bool CallID_Editable(INode self)
		{
            // All 21 hosted fields share this result, so they become editable or read-only
            // together.
            return TalkgroupsListItems_Precheck(self);
        }
        #endregion

        #region DATA_SET
        #region TalkgroupsListItems_Add_Precheck
        /// <summary>
        /// EXT-0, record the record add
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode("AddPrecheck", "RecSet")]
        [ReferSet("LinkEstablishment")]
        [ReferSet("Talkgroups")]
        public static bool TalkgroupsListItems_Add_Precheck(INode self)
        {
            // Adding uses the same check as editing, so the list cannot grow while its fields are
            // locked.
            return TalkgroupsListItems_Precheck(self);
        }
        #endregion

        #region Private
        /// <summary>
        /// The repeater type is tested first; a non-master configuration returns false without
        /// reading the Talkgroups flag.
        /// </summary>
        private static bool TalkgroupsListItems_Precheck(INode self)
        {
            // if TubSiteType is not master, return false. each tub has only one master site!
            if (((IListField)self.GetRecSetOfTopLevel(
                "LinkEstablishment")[0].GetField(
                "MTST_REPEATERTYPE")).Value != MTST_REPEATERTYPE_Lov.MSCONTROLLER.Key)
            {
                return false;
            }

            // A true BR_LCPRPTRAWATEN locks the list even when the repeater type is MSCONTROLLER.
            if (((IBoolField)self.GetRecSetOfTopLevel(
                "Talkgroups")[0].GetField(
                "BR_LCPRPTRAWATEN")).Value)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region TalkgroupsListItems_Del_Precheck
        [HostNode("DelPrecheck", "RecSet")]
        [ReferSet("LinkEstablishment")]
        [ReferSet("Talkgroups")]
        public static bool TalkgroupsListItems_Del_Precheck(INode self, IRecord delRecord)
        {
            // delRecord is not consulted, so unlike the sites list, a record at any position may
            // be deleted once the check passes.
            return TalkgroupsListItems_Precheck(self);
        }
        #endregion
        #endregion
    }
}
