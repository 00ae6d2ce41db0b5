/*
 * Pastes one set from clipboard XML into a category by reusing the base add-one-set flow.
 * TryExecute runs CanExecute, stores a fourth parameter as the element to paste, and then calls
 * ExecuteCmd. ExecuteCmd widens the arguments to five, with false in the last slot. When the base
 * calls SelectAndAddSets, the category chooses a set from the stored element; if it does,
 * NeedOverwrite is cleared and AddOneSetCommand runs. The dialog overrides answer without user
 * input: the type chooser picks the entry whose value equals the type, and replace confirmation
 * always returns true.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command.CopyPaste
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    
    internal class PrePasteOneSetCommand : PreAddOneSetCommand, IPrePasteOneSetCommand
    {
        /// <summary>
        /// Only TryExecute assigns this, so any other path keeps the earlier value.
        /// </summary>
        private XElement _setXElementToPaste = null;

        /// <summary>
        /// Gets or sets whether cover the exsiting sets.
        /// </summary>	
        public bool NeedOverwrite { get; private set; } = true;

        protected override void SelectAndAddSets(AddSetsContext context)
        {
            var isSelected = false;

            SetCategoryOpBase SetCategory = context.OriginalSetCategory as SetCategoryOpBase;
            if (_setXElementToPaste != null && SetCategory != null)
            {
                isSelected = SetCategory.SelectSetToPasteFrom(_setXElementToPaste, context);
            }

            // Each ExecuteCmd resets NeedOverwrite to true, so it stays true when nothing was
            // selected.
            if (isSelected)
            {
                NeedOverwrite = false;
                new AddOneSetCommand().Execute(context);
            }
        }

        public virtual object TryExecute(params object[] paras)
        {
            if (CanExecute(paras))
            {
                if (paras.Length >= 4)
                {
                    _setXElementToPaste = paras[3] as XElement;
                }
                return ExecuteCmd(paras);
            }
            else
            {
                return false;
            }
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            #region Array Length Check
            // At most four caller entries are copied; slot 4 carries the first-time flag.
            if (paras.Length > 4)
            {
                throw new LegacyCommonException(CommonErrorCode.InvalidParameters, FormattableString.Invariant($"Length of {nameof(paras)} <{paras.Length}> shall be less than 4."));
            }
            #endregion

            NeedOverwrite = true;
            bool isFirstTime = false;
            object[] baseParas = new object[5];
            for (int i = 0; i < paras.Length; ++i)
            {
                baseParas[i] = paras[i];
            }
            baseParas[4] = isFirstTime;

            return base.ExecuteCmd(baseParas);
        }

        /// <summary>
        /// The function to show choices dialog for customer  to choose set category
        /// </summary>
        protected override bool ShowChooseSetTypeDialog(
            SetCategory setCategory,
            int count,
            AddSetWithWeakTypeContext chooseTypeContext,
            string type)
        {
            var key = chooseTypeContext.DisplayNameToKeyMapList.ToList().FirstOrDefault(k => k.Value == type);
            // A default pair means no entry's value matched the type.
            if (!key.Equals(default(KeyValuePair<string, string>)))
            {
                chooseTypeContext.SetCount = count;
                chooseTypeContext.SelectedSetType = key.Key;
                new AddOneSetWithWeakTypeCommand().Execute(chooseTypeContext, count);
                return chooseTypeContext.isHandled;
            }

            return false;
        }

        protected override bool ShowReplaceSetWhenAddConfirmationDialog()
        {
            return true;
        }
    }
}
