using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Resets one failing spell-check field, paras[0], to its default value, with the checks and
    /// the write of ResetAllFieldsInSpellcheckViewCommand for that one item.
    /// </summary>
    class ResetOneFieldInSpellcheckViewCommand : ResetAllFieldsInSpellcheckViewCommand
    {
        public override bool CanExecute(params object[] paras)
        {
            return paras != null && paras.Length == 1 && paras[0] is SpellCheckResultItem resultItem && CheckCanReset(resultItem);
        }

        /// <summary>
        /// A stale item is reported to the user and nothing is reset.
        /// </summary>
        protected override object ExecuteCmd(params object[] paras)
        {
            var resultItems = new List<SpellCheckResultItem> { (SpellCheckResultItem)paras[0] };
            return CheckIsOutOfDate(resultItems) && BatchResetFields(resultItems);
        }
    }
}
