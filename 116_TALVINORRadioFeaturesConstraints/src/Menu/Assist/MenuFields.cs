/*
 * Exposes five boolean switches of the top-level MENU record as read-only properties for the node
 * passed to the constructor. The record is looked up on first property access and cached in _menu,
 * but each property re-reads its field every time, so changed switch values show up on the next
 * read.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.Menu.Assist
{
    internal class MenuFields : IMenuFields
    {
        public bool EditList { get { return Menu.GetChildNotNull<IBoolField>(MenuFieldConst.MENU_EDITLSTSUB).IsBoolFieldEnabled(); } }
        public bool FlexibleRXList { get { return Menu.GetChildNotNull<IBoolField>(MenuFieldConst.MENU_FLEXIBLERXLIST).IsBoolFieldEnabled(); } }
        public bool SelectNewList { get { return Menu.GetChildNotNull<IBoolField>(MenuFieldConst.MENU_NEWLSTSUB).IsBoolFieldEnabled(); } }
        public bool SiteLock { get { return Menu.GetChildNotNull<IBoolField>(MenuFieldConst.MENU_STLKSUB).IsBoolFieldEnabled(); } }
        public bool ManualSiteRoam { get { return Menu.GetChildNotNull<IBoolField>(MenuFieldConst.MENU_STSRCHSUB).IsBoolFieldEnabled(); } }

        private readonly INode _self;
        private IRecord _menu;

        private IRecord Menu
        {
            // A null lookup result is not stored, so a failed lookup is retried on every later
            // access instead of being cached.
            get { return _menu ?? (_menu = _self.GetFirstRecordOfTopLevel(DataSetName.MENU)); }
        }
        public MenuFields(INode self)
        {
            // Rejecting null here makes a missing node fail at construction, not later at the
            // first property read through Menu.
            if (self == null)
                throw new LegacyCommonException(CommonErrorCode.ArgumentNull, "self");
            _self = self;
        }
    }
}
