/*
 * Supplies the internal validity rule for the status alias field of status message list items,
 * which requires the alias to hold some visible text.
 */
using BL.Core.Interface;
using Pritatro.Common.CustomException;

namespace TALVINOR.RadioFeatures.Constraints.DMR3Systems
{
    [ConstraintSettingClass("DMR3StatusMessageListItems", ConstraintLevel.Internal)]
    public static class DMR3StatusMessageListItems_Internal
    {
        [HostNode("Valid", "DMR3SMLDLL_DMR3STATUSALIAS")]
        public static bool Status_valid(INode self)
        {
            var value = self as IStrField;
            // A null, empty or all-whitespace alias raises ERR_212600101 on the node and fails the
            // check; any other text passes.
            if (string.IsNullOrEmpty(value.Value) || string.IsNullOrWhiteSpace(value.Value))
            {
                self.SendInvalidError(CPSErrorCodes.ERR_212600101);
                return false;
            }         
            
            return true;
        }
    }
}
