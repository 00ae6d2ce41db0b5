/*
 * Resets every resettable invalid field in one batch, and only in reduce-shareable-set mode.
 * CanExecute checks the whole list through ConfigEditorUtility. ExecuteCmd keeps the items that
 * can each be reset on their own and passes them to ConfigEditorServiceFactory.Instance. The reset
 * runs against the active set when there is one, and otherwise against the active configuration's
 * BL document. Each item then re-raises CanResetValue, and the matching reset notification is
 * sent.
 */
namespace Pritatro.CommonCPS.RadioManagement.Command
{
    using BL.Core.Interface;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    internal class InvalidResetAllFieldsCommand : CommandBase
    {
        public InvalidResetAllFieldsCommand()
            : base(null, null)
        {
        }

        public override bool CanExecute(params object[] paras)
        {
            // The single argument must be a list of invalid result items, and it is also used as
            // an ObservableCollection further down.
            if (paras == null || paras.Length != 1 || paras[0] == null || !(paras[0] is IList<InvalidResultItem>))
            {
                return false;
            }
            if (!RuntimeInfo.IsReduceShareableSetMode)
            {
                return false;
            }
            ObservableCollection<InvalidResultItem> invaildItems = paras[0] as ObservableCollection<InvalidResultItem>;
            if (invaildItems == null || !invaildItems.Any())
            {
                return false;
            }
            if (ConfigEditorUtility.CanResetInvaildFields(invaildItems))
            {
                return true;
            }

            return false;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            bool result = false;
            // Items are filtered one by one, so a list that passed CanExecute as a whole may still
            // reset only some of its items.
            List<InvalidResultItem> caninvalids = (paras[0] as ObservableCollection<InvalidResultItem>).Where(x => ConfigEditorUtility.CanResetOneInvaildField(x)).ToList();
            // When the active data context is not a Configuration, nothing is reset and false is
            // returned.
            Configuration configuration = RuntimeInfo.ActiveDataContext as Configuration;
            if (configuration == null)
            {
                return false;
            }
            SetCategory activeSetCategory = configuration.ActiveSetCategory;
            Set activeSet = null;
            if (configuration.ActiveSetCategory != null && configuration.ActiveSetCategory.ActiveSet != null)
            {
                activeSet = configuration.ActiveSetCategory.ActiveSet;
            }
            try
            {
                bool bSetValueDefautl = false;
                if (activeSet == null)
                {
                    result = ConfigEditorServiceFactory.Instance.BatchResetInvaildFields(caninvalids, configuration.BLDocument, out bSetValueDefautl);
                }
                else
                {
                    result = ConfigEditorServiceFactory.Instance.BatchResetInvaildFields(caninvalids, activeSet, out bSetValueDefautl);
                }

                // Each item raises a CanResetValue change whatever the result, so bound views
                // check again whether it can still be reset.
                foreach (var tep in caninvalids)
                {
                    tep.InvokeRaisePropertyChanged("CanResetValue");
                }

                if (result)
                {
                    if (activeSet != null)
                    {
                        // The set path passes on the flag reported by the batch reset. The
                        // configuration path uses fixed arguments.
                        SetEditorUpdateNotifier.OnResetSet(activeSet, bSetValueDefautl);
                    }
                    else
                    {
                        SetEditorUpdateNotifier.OnResetSet(configuration, true, false);
                    }
                }
                else
                {
                    // A false batch result ends in a BreakRulesInResetAllFields exception, so a
                    // normal return always carries true.
                    throw new LegacyCommonException(CommonErrorCode.BreakRulesInResetAllFields);
                }
            }
            catch (Pritatro.Common.CustomException.CommonException)
            {
                // Common exceptions pass through as they are. Any other exception is replaced by a
                // new BreakRulesInResetAllFields exception, and the original is not attached.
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
