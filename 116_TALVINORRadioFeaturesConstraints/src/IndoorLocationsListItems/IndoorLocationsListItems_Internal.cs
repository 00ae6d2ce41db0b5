/*
 * Validates an indoor location anchor UUID. ILANCHORDLL_ANCHORUUID_Valid passes when the UUID
 * string is non-empty and exactly 32 characters long, and otherwise posts an invalid-string error.
 */
using System;

using Pritatro.Common.CustomException;
using BL.Core.Interface;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.IndoorLocationsListItems
{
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
            
            // The value is read through GetSibling with the UUID field's own id. Only its length
            // is tested, so any 32 characters pass, while null or empty falls through to the
            // error.
            if (!String.IsNullOrEmpty((self.GetSibling(ConstConstraint.IndoorLocationsListItemsFieldId_ILANCHORDLL_ANCHORUUID) as IStrField).Value))
            {
                if ((self.GetSibling(ConstConstraint.IndoorLocationsListItemsFieldId_ILANCHORDLL_ANCHORUUID) as IStrField).Value.Length.Equals(32))
                {
                    return true;
                }
              
            }
            self.SendInvalidError(CPSErrorCodes.IndoorLocationsListItems_UUID_Invalid_String);
            return false;
        }
    }
}
