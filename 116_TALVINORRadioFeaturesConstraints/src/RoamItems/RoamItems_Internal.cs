/*
 * Decides whether SSP_RSSITHRFORROAM can be edited, using its sibling enable flag.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using TALVINOR.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.RoamItems
{
    [ConstraintSettingClassAttribute("RoamList", ConstraintLevel.InternalOperation)]
    public static class RoamItems_Internal
    {
        [HostNode("Editable", "SSP_RSSITHRFORROAM")]
        public static bool PerSiteRoamingRSSIThreshold_Editable(INode self)
        {
            IBoolField boolfield = (self.GetSibling("SSP_PERSITEROAMINGRSSITHRESHOLDENABLE") as IBoolField);
            // The field is editable when the enable flag is tiered out or false. Only an enable
            // flag that is in use and set to true locks it.
            if (boolfield.TieredOut)
            {
                return true;
            }

            if (!(boolfield.Value))
            {
                return true;
            }

            return false;
        }
    }
}
