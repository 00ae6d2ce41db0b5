/*
 * Checks the DMR3 status alias field of a status-message list entry and rejects blank text by
 * sending an invalid error through the node.
 */
namespace TALVINOR.RadioFeatures.Constraints.DMR3StatusMessageListItems
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using RFResourceRepository;

    [ConstraintSettingClass("DMR3StatusMessageListItems", ConstraintLevel.Set)]
    public static class Dmr3StatusMessageListItemsInternal
    {
        #region TopSet
        [HostNode(Consts.PropName.Valid, "DMR3SMLDLL_DMR3STATUSALIAS")]
        public static bool Status_valid(INode self)
        {
            var strField = self.Cast<IStrField>();

            // A null, empty or all-whitespace alias fails with DMR3SmlEmptyName. Any other text
            // passes.
            if (string.IsNullOrEmpty(strField.Value) || string.IsNullOrWhiteSpace(strField.Value))
            {
                self.SendInvalidError(CPSErrorCodes.DMR3SmlEmptyName);
                return false;
            }

            return true;
        }
        #endregion
    }
}
