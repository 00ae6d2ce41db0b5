using System;

using Pritatro.Common.CustomException;
using Pritatro.Common.Utilities.ResXReader;
using BL.Core.Interface;
using CommonApi.Enum;
using BL.Core.Contexts;
using EM.Base.WP;
using RM.Base.WP.Constraints;
using CF.Base.ClassLibrary.Helper;
using RM.Base.WP;
using EM.Device.DataModel;
using RM.Base.ClassLibrary.Enum;
using RM.Base.ClassLibrary.Interfaces;
using UD.Device.Field.WP.Utility.Util;
using BL.Core.Contexts;
using Pritatro.Common.Utilities;
using RM.Base.WP;
using RM.Base.WP.Constraints;
using RM.Base.ClassLibrary.StaticFunctions;
using RM.Base.ClassLibrary.StaticCommonFunctions.Data;
using RM.Base.ClassLibrary.StaticCommonFunctions.FormConstraint;
using RM.Base.ClassLibrary.StaticCommonFunctions.Utility;
using TALVINOR.RadioFeatures.Utility;
using C3P.RF.RadioFeatures.Consts;

namespace TALVINOR.RadioFeatures.Constraints.IndoorLocationsListItems
{
    /// <summary>
    /// Per-field checks for an anchor entry in the indoor location list.
    /// </summary>
    [ConstraintSettingClassAttribute(ClassName.IndoorLocationsListItems, ConstraintLevel.Internal)]
    public static class IndoorLocationsListItems_Internal
    {
        /// <summary>
        /// check the format of the UUID should be 32 hexadecimal chars;
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        [HostNodeAttribute(TriggerTypeDef.Valid, ConstConstraint.IndoorLocationsListItemsFieldId_ILANCHORDLL_ANCHORUUID)]
        public static bool ILANCHORDLL_ANCHORUUID_Valid(INode self)
        {
            
            // An empty or null UUID falls through to the error below, so the field is never
            // allowed to be blank.
            if (!String.IsNullOrEmpty((self.GetSibling(ConstConstraint.IndoorLocationsListItemsFieldId_ILANCHORDLL_ANCHORUUID) as IStrField).Value))
            {
                // Only the length is tested here: any 32-character value passes, whatever
                // characters it holds.
                if ((self.GetSibling(ConstConstraint.IndoorLocationsListItemsFieldId_ILANCHORDLL_ANCHORUUID) as IStrField).Value.Length.Equals(32))
                {
                    return true;
                }
              
            }
            // Reached for empty values and for any length other than 32.
            self.SendInvalidError(CPSErrorCodes.IndoorLocationsListItems_UUID_Invalid_String);
            return false;
        }
    }
}
