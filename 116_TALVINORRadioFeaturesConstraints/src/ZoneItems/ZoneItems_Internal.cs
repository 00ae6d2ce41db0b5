using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.ZoneItems
{
    /// <summary>
    /// Internal constraint functions for the RecordSet ZoneItem (ConventionalPersonality)
    /// </summary>
    [ConstraintSettingClassAttribute(SetName = "ZoneItems", Level = ConstraintLevel.Internal)]
    public class ZoneItems_Internal
    {
        [HostNodeAttribute(FieldName = "RefeSetTypeList", CategoryName = CategoryName.Field, FieldId = "ZP_PERSIT")]
        public static IList<string> ReferSetTypeList_ZP_PERSIT(INode self)
        {
            List<string> referSetTypeList = new List<string>();
            referSetTypeList.AddRange((self as IRefField).AvaiRefSetTypeLstOriginal);
            // This personality type can never be chosen for a zone item.
            referSetTypeList.Remove("CommonTypeIITrunkingPersonality");

            return referSetTypeList;
        }

        /// <summary>
        /// This Editable Function is added in PCR3.0. The Editable Restriction is for Zone access.
        /// The editable flag for this Field is False when the ZoneType is CB Zone, others True.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        /// Constraint ID: Editable(ZoneItems.Personality,Zone.ZP_ZONETYPE)
        [HostNodeAttribute(FieldName = "Editable", CategoryName = CategoryName.Field, FieldId = "ZP_PERSIT")]
        [ProductCPVersion(Product = ProductFamily.ASTROPAR)]
        public static bool Personality_Editable(INode self)
        {
            // Walks three levels up to the zone record; the cast throws if that ancestor has no
            // ZP_ZONETYPE field.
            IListField ZoneTypeSelected = (IListField)(self.Parent.Parent.Parent as IRecord).GetField("ZP_ZONETYPE");
            if (ZoneTypeSelected.Value == ZP_ZONETYPE_Lov.CBZONE.Key)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Calculates minimum number of items (merely for CB Zone) in the ZoneItems set 
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(FieldName = "MinNum", CategoryName = CategoryName.RecSet)]
        [ReferSet("Zone")]
        [ReferSet("ZoneItems")]
        [ProductCPVersion(Product = ProductFamily.ASTROPAR)]
        public static int ConCBZoneZoneItems_MINNUM(INode self)
        {
            IListField zoneType = self.Parent.GetField("ZP_ZONETYPE") as IListField;
            IRecSet item = self as IRecSet;
            if (zoneType != null && zoneType.Value == ZP_ZONETYPE_Lov.CBZONE.Key)
            {
                // Matches the CB zone MaxNum of 80, which fixes the item count at exactly 80.
                return 80;
            }

            // Non-CB zones, or a missing zone type field, keep the set's original minimum.
            return item.MinNumOriginal;
        }
    }
}
