using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using TALVINOR.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.DMR3SiteSelectionItems
{
    [ConstraintSettingClass("DMR3SiteSelectionItems", ConstraintLevel.Normal)]
    public static class Dmr3SiteSelectionItemsExternal
    {
        /*b.	If this field is updated to "Category B Enabled", DMR EMERALD or PCC EMERALD protocol cannot be in use under the System pointed to by field SS_SYSTEM field.
            If any validation failure, show error message "Category B cannot be enabled for systems running with DMR EMERALD or PCC EMERALD protocols".*/
        [HostNode("Valid_ItemValue", "DMR3SYS_PAR")]
        [ReferSet("DMR3Systems")]
        public static bool DMR3SYS_PAR_Item_Valid(INode self, string value)
        {
            // Only the Category B value is restricted. Any other value, or an item with no system
            // selected, passes.
            if (value == DMR3SYS_PAR_Lov.CATEGORYB.Key)
            {
                var ssSystem = self.GetSiblingNotNull<IRefField>(DMR3SiteSelectionItemsFields.SS_SYSTEM).SelRecord;
                if (null != ssSystem)
                {
                    var dmrprotocol = ssSystem.GetFieldNotNull<IListField>(DMR3Systems.DMR3SYS_FNETYPE);
                    // Category B conflicts with either Emerald protocol on the referenced system.
                    if (dmrprotocol.Value == DMR3SYS_FNETYPE_Lov.DMREMERALD.Key
                        || dmrprotocol.Value == DMR3SYS_FNETYPE_Lov.PCCEMERALD.Key)
                    {
                        self.SendInvalidError(CPSErrorCodes.DMR3SiteSelectionItems_DMR3SYS_PAR_Error);
                        return false;
                    }
                }
            }

            return true;
        }

        /*4.	CONSISTENCY should be valid when SS_SYSTEM field value EXISTS IN ofType:System set
	    ELSE
       The constraint should be invalid and constaint feedback message should be ""System doesn't exist."""
        */
        [HostNode("Valid", "Record")]
        [ReferSet("DMR3Systems", Optional = true)]
        public static bool DMR3SiteSelectionItems_RecordValid(INode self)
        {
            var recRefs = self.Cast<IRecord>();
            var allSystems = self.GetRecSetOfTopLevel("DMR3Systems");
            // Compares the raw reference UUID with the top-level systems, so a dangling reference
            // fails even when SelRecord would be null.
            if (allSystems.FirstOrDefault(a => a.UUID == recRefs[DMR3SiteSelectionItemsFields.SS_SYSTEM].Cast<IRefField>().Value) == null)
            {
                self.SendInvalidError(CPSErrorCodes.DMR3SiteSelection_Record_Error);
                return false;
            }

            return true;
        }

        /*5.	CONSISTENCY should be invalid if the count of value under the RS is not equal to count of values of the ofType:System set,
            else valid with constraint feedback message (warning) if any System has no referring DMR3SiteSelectionItems RS
	    "One or more DMR 3.0 systems are missing Site Selection configuration"
        */
        [HostNode("Valid", "RecSet")]
        [ReferSet("DMR3Systems", Optional = true)]
        [ConsException(Source = ConsExceptionType.REFINTEGRITY)]
        public static bool DMR3SiteSelectionItems_RecordSetValid(INode self)
        {
            var selfNodeSet = self.Cast<IRecSet>();
            var allSystemsToBeChecked = self.GetRecSetOfTopLevel("DMR3Systems");
            // The count must equal the number of top-level systems, one item per system in total;
            // which systems are covered is only checked by the warning below.
            if (selfNodeSet.Count() != allSystemsToBeChecked.Count())
            {
                self.SendInvalidError(CPSErrorCodes.DMR3SiteSelection_NumberOfSystem_Error);
                return false;
            }
            else if (allSystemsToBeChecked.Any(a => !a.ListAllReferFieldsInSet("DMR3SiteSelectionItems").Any()))
            {
                self.RegisterConcreteMessage(MessageLevel.Warning, CPSErrorCodes.DMR3SiteSelection_ReferSystem_Error);
            }
            else
            {
                self.UnRegisterConcreteMessage();
            }

            return true;
        }
    }
}
