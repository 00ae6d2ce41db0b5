/*
 * Validates DMR3 site selection items against the DMR3Systems set. An item check rejects the
 * CATEGORYB value when the selected system is of either Emerald type. A record check requires the
 * system reference to resolve to an existing system. A set check requires one selection per system
 * by count, and warns when any system is not referenced by a selection item.
 */
using System.Linq;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.DMR3SiteSelectionItems
{
    [ConstraintSettingClass("DMR3SiteSelectionItems", ConstraintLevel.InterRow)]
    public static class DMR3SiteSelectionItems_External
    {
        [ReferSet("DMR3Systems")]
        [HostNode("Valid_ItemValue", "DMR3SYS_PAR")]
        public static bool DMR3SYS_PAR_Item_Valid(INode self, string value)
        {
            // Only the CATEGORYB value is checked; every other value is accepted.
            if (value == DMR3SYS_PAR_Lov.CATEGORYB.Key)
            {
                var ss = self.GetSibling("SS_SYSTEM") as IRefField;
                var sys = ss.SelRecord;
                // With no system selected there is nothing to compare, so the value is accepted.
                if (sys != null)
                {
                    var list = sys.GetField("DMR3SYS_FNETYPE") as IListField;
                    if (list.Value == DMR3SYS_FNETYPE_Lov.DMREMERALD.Key
                        || list.Value == DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key)
                    {
                        self.SendInvalidError(CPSErrorCodes.DMR3_SITE_CATB_NA_FOR_PCC_EMERALD_DMR_EMERALD);
                        return false;
                    }
                }
            }

            return true;
        }

        [ReferSet("DMR3Systems", Optional = true)]
        [HostNode(NodeInteraction.Valid, "Record")]
        public static bool DMR3SiteSelectionItems_RecordValid(INode self)
        {
            var ss = (IRecord)self;
            // The reference value is matched by UUID, so an empty or dangling reference fails the
            // same way as a missing system.
            var sys = self.GetRecSetOfTopLevel("DMR3Systems")
                .FirstOrDefault(a => a.UUID == (ss["SS_SYSTEM"] as IRefField).Value);

            if(sys == null)
            {
                self.SendInvalidError(CPSErrorCodes.DMR3_SITE_FILTER_NEED_SYSTEM);
                return false;
            }

            return true;
        }

        [ConsException(Source = ConsExceptionType.LowerReference)]
        [ReferSet("DMR3Systems", Optional = true)]
        [HostNode(NodeInteraction.Valid, "RecSet")]
        public static bool DMR3SiteSelectionItems_RecordSetValid(INode self)
        {
            var ss = (IRecSet)self;
            var sys = self.GetRecSetOfTopLevel("DMR3Systems");

            // The counts must be equal; for example, three systems with two selections is invalid.
            if (ss.Count() != sys.Count())
            {
                self.SendInvalidError(CPSErrorCodes.DMR3_SITE_EVERY_SYSTEM_SHOULD_HAVE_SITE_SELECTION);
                return false;
            }

            // The warning is unregistered when every system is referenced, which clears an earlier
            // warning. The set stays valid either way.
            if (sys.Any(a => a.ListAllReferFieldsInSet("DMR3SiteSelectionItems").Count() == 0))
            {
                self.RegisterConcreteMessage(MessageLevel.Warning, CPSErrorCodes.DMR3_SITE_NO_SITE_FILTER_FOR_SYSTEM);
            } else
            {
                self.UnRegisterConcreteMessage();
            }

            return true;
        }
    }
}
