/*
 * Governs the items of a Capacity Plus site list. The external class allows the voice announcement
 * file field to be edited only when the first VA_REF record has list items and its announcement
 * type is VA. The internal class enables the per-site RSSI threshold from a flag three levels up.
 * It also rejects a site ID that repeats within its own list.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using System;
using System.Linq;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusSiteListItems
{
    #region CapacityPlusSiteListItems Set
    [ConstraintSettingClass(CapacityPlusSiteListItems.CONSTRL_CAPACITYPLUSSITELISTITEMS, ConstraintLevel.ReferenceField)]
    public static class CapacityPlusSiteListItems_External
    {
        #region other constraints for fields in CapacityPlusSiteListItems       

        [HostNode(CapacityPlusSiteListItems.EDITABLE, LCPSTLST_VAFLIT.Id)]
        [ReferSet(CapacityPlusSiteListItems.VA_REF)]
        [ReferSet(CapacityPlusSiteListItems.VALISTITEMS_REF, Optional = true)]
        public static bool VoiceAnnouncementFile_edit(INode self)
        {
            bool vafEditable = true; 
            IRecSet va = (self.GetRecSetOfTopLevel(CapacityPlusSiteListItems.VA_REF));
            IRecSet vaListItemsRecSet = (va[0].GetChild(CapacityPlusSiteListItems.VALISTITEMS_REF) as IRecSet);
            // An absent or empty VALISTITEMS_REF child set locks the field. The type check below
            // can only lock it further, never unlock it.
            vafEditable = (vaListItemsRecSet != null && vaListItemsRecSet.Count() > 0);
            IListField vaType = (va[0].GetField(VAC_ANNOUNCEMENTTYPE.Id) as IListField);
            // A missing announcement type field does not lock the field; only a type that is
            // present and other than VA does.
            if ((vaType != null) && (vaType.Value != VAC_ANNOUNCEMENTTYPE_Lov.VA.Key))
            {
                vafEditable = false;
            }            
            return vafEditable;
        }

        #endregion
    }
    #endregion


    #region CapacityPlusSiteListItems PR_Common_Set
    [ConstraintSettingClass(CapacityPlusSiteListItems.CONSTRL_CAPACITYPLUSSITELISTITEMS, ConstraintLevel.ApplicationField)]    
    public static class CapacityPlusSiteListItems_Internal
    {
        #region other constraints for fields in CapacityPlusSiteListItems

        [HostNode(CapacityPlusSiteListItems.EDITABLE, LCPSTLST_LCPPERSITERSSITHRESHOLD.Id)]
        [ReferSet(CapacityPlusSiteListItems.SITELIST_REF)]
        public static bool RSSIThreshold_dBm_edit(INode self)
        {
            // Climbs three Parent levels from the field to the node that holds the enable flag.
            // The number of levels must match the record layout, or GetField will look in the
            // wrong node.
            INodePath grandParent = self.Parent.Parent.Parent;
            return (grandParent.GetField(LCPSTLST_LCPPERSITERSSITHRESHOLDENABLE.Id) as IBoolField).Value;
        }

        [HostNode(CapacityPlusSiteListItems.VALID, LCPSTLST_SITEID.Id)]
        [ReferSet(CapacityPlusSiteListItems.SITELIST_REF)]
        public static bool LCPSTLST_SITEID_Valid(INode self)
        {
            int newSiteID = (self.GetSibling(LCPSTLST_SITEID.Id) as IIntegerField).Value;
            // Counts the records in this list whose LCPSTLST_SITEID equals the new value. The
            // record being edited is itself one match, so a count above 1 means a duplicate. For
            // example, IDs 3, 5 and 3 give a count of 2 for ID 3, and validation fails.
            if (self.Parent.RecSet.Where(delegate(IRecord r)
                 {
                     IIntegerField siteID = (r as INodeSet)[LCPSTLST_SITEID.Id] as IIntegerField;
                     // Records without an integer site ID field are skipped rather than counted.
                     if (siteID == null) return false;
                     return siteID.Value == newSiteID;
                 }).Count() > 1)
            {
                self.SendInvalidError(CPSErrorCodes.ERR_RF_CAPPLUS_SITEID_MUST_BE_UNIQUE_IN_A_SITELIST);
                return false;
            }
            return true;
        }
        #endregion
    }
    #endregion
}
