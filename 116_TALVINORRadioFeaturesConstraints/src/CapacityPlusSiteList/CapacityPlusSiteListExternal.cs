/*
 * Controls the LCPSTLST_GPSONREVERTCHANNELONLY site-list field from two separate sources. Whether
 * it can be edited follows the Gps flag built from the general settings. Whether it is shown and
 * applicable follows the radio's GPS capability. The product attributes tie both rules to the
 * listed product families, with a version attached for one of them.
 */
using System;
using System.Linq;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.CapacityPlusSiteList
{
    [ConstraintSettingClass("CapacityPlusSiteList", ConstraintLevel.External)]
    public static class CapacityPlusSiteListExternal
    {
        /// <summary>
        /// edit property for LCPSTLST_GPSONREVERTCHANNELONLY
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ProgramModes.All, ConstraintType.Editable, CONSTCONSTANTS.LCPSTLST_GPSONREVERTCHANNELONLY)]
        [ReferSet(Program.All, "GeneralSettings")]
        [ProductCPVersion(ProductFamily.Tait | ProductFamily.Vertex)]
        [ProductCPVersion(ProductFamily.Mototrbo, Version = "12.05.00")]
        public static bool LCPSTLST_GPSONREVERTCHANNELONLY_Editable(INode self)
        {
            // Editable only while the Gps flag from the general settings fields is true, which is
            // why the GeneralSettings set is referenced.
            return self.CreateGeneralSettingsFields().Gps;
        }

        /// <summary>
        /// Visible property for LCPSTLST_GPSONREVERTCHANNELONLY
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNode(ProgramModes.All, ConstraintType.Visible, CONSTCONSTANTS.LCPSTLST_GPSONREVERTCHANNELONLY)]
        [HostNode(ProgramModes.All, ConstraintType.Applicable, CONSTCONSTANTS.LCPSTLST_GPSONREVERTCHANNELONLY)]
        [ReferSet(Program.All, "Radios")]
        [ProductCPVersion(ProductFamily.Tait | ProductFamily.Vertex)]
        [ProductCPVersion(ProductFamily.Mototrbo, Version = "12.05.00")]
        public static bool LCPSTLST_GPSONREVERTCHANNELONLY_Visible(INode self)
        {
            // The same method backs both Visible and Applicable, so a hidden field is also not
            // applicable; it depends only on the Radios set.
            return self.GetGPSCapable(false, false);
        }
    }
}
