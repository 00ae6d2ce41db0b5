/*
 * Resets the invalid fields that share a top record with one selected invalid item. The first
 * argument holds all invalid items and the second holds the selection, which must be one field
 * that is not radio-specific. ConfigEditorUtility.GetUITopRecord groups the items by top record.
 * ExecuteCmd navigates to the first resettable item of that group and batch-resets the group
 * against the set it lands on. It then notifies listeners the same way the all-fields reset does.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    internal class InvalidResetFieldsInCurTopSetCommand : CommandBase
    {
        public InvalidResetFieldsInCurTopSetCommand()
            : base(null, null)
        {
        }

        public override bool CanExecute(params object[] paras)
        {
            // Both arguments are checked as lists of invalid items and are then used as
            // ObservableCollections.
            if (paras == null || paras.Length != 2 || paras[0] == null || !(paras[0] is IList<InvalidResultItem>) || paras[1] == null || !(paras[1] is IList<InvalidResultItem>))
            {
                return false;
            }
            ObservableCollection<InvalidResultItem> invaildItemsInCurTopSet = paras[1] as ObservableCollection<InvalidResultItem>;
            ObservableCollection<InvalidResultItem> invaildItems = paras[0] as ObservableCollection<InvalidResultItem>;
            // Exactly one item must be selected. No selection, or a multi-selection, disables the
            // command.
            if (invaildItems == null || !invaildItems.Any() || invaildItemsInCurTopSet == null || invaildItemsInCurTopSet.Count != 1)
            {
                return false;
            }
            IField selectedField = null;
            if (invaildItemsInCurTopSet[0].BLNode is IField)
            {
                selectedField = invaildItemsInCurTopSet[0].BLNode as IField;
            }
            // Fields that are not IField nodes, and radio-specific fields, disable the command.
            if (selectedField == null || selectedField.IsRadioSpecific)
            {
                return false;
            }
            IRecord selectedTopRecord = ConfigEditorUtility.GetUITopRecord(selectedField);
            // Items are grouped by reference equality between their top record and the selected
            // field's top record.
            if (ConfigEditorUtility.CanResetInvaildFields(invaildItems.Where(x => ConfigEditorUtility.GetUITopRecord(x.BLNode) == selectedTopRecord).ToList()))
            {
                return true;
            }

            return false;
        }
        protected override object ExecuteCmd(params object[] paras)
        {
            bool result = false;
            ObservableCollection<InvalidResultItem> invaildItemsInCurTopSet = paras[1] as ObservableCollection<InvalidResultItem>;
            IField selectedField = invaildItemsInCurTopSet[0].BLNode as IField;
            IRecord selectedTopRecord = ConfigEditorUtility.GetUITopRecord(selectedField);
            // Keeps only the items that can each be reset on their own and that share the selected
            // top record.
            List<InvalidResultItem> caninvalids = (paras[0] as ObservableCollection<InvalidResultItem>).Where(x => ConfigEditorUtility.CanResetOneInvaildField(x) && ConfigEditorUtility.GetUITopRecord(x.BLNode) == selectedTopRecord).ToList();

            // GoToInvaildField moves to the first such item and returns its set. When it returns
            // null, nothing is reset and false is returned.
            Set set = ConfigEditorUtility.GoToInvaildField(caninvalids[0]);
            try
            {
                if (set != null)
                {
                    bool bSetValueDefautl = false;
                    // !radio configuraiton.
                    result = ConfigEditorServiceFactory.Instance.BatchResetInvaildFields(caninvalids, set, out bSetValueDefautl);
                    // CanResetValue is raised again for each item, so bound views re-check it.
                    foreach (var tep in caninvalids)
                    {
                        tep.InvokeRaisePropertyChanged("CanResetValue");
                    }
                    if (result)
                    {
                        SetEditorUpdateNotifier.OnResetSet(set, bSetValueDefautl);
                    }
                    else
                    {
                        // A false batch result becomes a BreakRulesInResetAllFields exception.
                        // Other exceptions outside the common family are replaced by one with the
                        // same code.
                        throw new LegacyCommonException(CommonErrorCode.BreakRulesInResetAllFields);
                    }
                }
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCommonException(CommonErrorCode.BreakRulesInResetAllFields);
            }

            return result;
        }
    }
}
