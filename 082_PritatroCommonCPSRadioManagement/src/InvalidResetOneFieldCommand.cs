/*
 * Resets one invalid configuration field that was picked from a list of validation results.
 * ExecuteCmd first runs PreCheckResetField. That check accepts exactly one InvalidResultItem that
 * can be reset and has a non-empty Path, and it refuses radio-specific fields by queuing a
 * notification on the UI dispatcher. When the check passes, the command goes to the set that owns
 * the field, marks the document as modified, resets the field, raises a change for CanResetValue
 * and tells the set editor to refresh. A CommonException passes through unchanged, and any other
 * failure becomes a LegacyCommonException with FieldResetError.
 */
using System;
using System.Globalization;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using System.Windows;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class InvalidResetOneFieldCommand : CommandBase
    {
        protected override object ExecuteCmd(params object[] paras)
        {
            //precheck field value
            if (!this.PreCheckResetField(paras))
                return false;

            //first locate the set
            var currentItem = paras[0] as InvalidResultItem;
            // GoToInvaildField both finds the owning set and returns it; if it returns null,
            // nothing is reset, but the command still returns true.
            Set bl_set = ConfigEditorUtility.GoToInvaildField(currentItem);
            try
            {
            if (bl_set != null)
            {
                    IField field = currentItem.BLNode as IField;
                    // The modify flag is set before Reset runs, so the document is already marked
                    // as changed even if the reset then throws.
                    field.Document.SetModifyFlag();
                    field.Reset();
                    // Raising the change makes bindings that read CanResetValue query it again now
                    // that the field has been reset.
                    currentItem.InvokeRaisePropertyChanged("CanResetValue");

                    var needCheckGUIPath = ConfigEditorUtility.IsNeedCheckGUIPath(bl_set, field);

                    SetEditorUpdateNotifier.OnResetSet(bl_set, needCheckGUIPath);
                }
            }
            catch (CommonException)
            {
                throw;
            }
            catch (Exception)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FieldResetError);
            }

            return true;
        }

        private bool PreCheckResetField(params object[] paras)
        {
            var ret = false;
            // Each of these cases returns false: a null array, a count other than one, a null
            // entry, or an entry of another type.
            if (paras == null || paras.Length != 1 || paras[0] == null || !(paras[0] is InvalidResultItem))
            {
                return ret;
            }

            var currentItem = paras[0] as InvalidResultItem;
            if (null == currentItem)
            {
                return ret;
            }
            if (!currentItem.CanResetValue)
            {
                return ret;
            }
            if (string.IsNullOrEmpty(currentItem.Path))
            {
                return ret;
            }

            if (currentItem.IsRadioSpecific)
            {
                // BeginInvoke only queues the dialog, so the check returns false at once without
                // waiting for the user; the message puts two resource strings on separate lines.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var message = string.Format(CultureInfo.CurrentCulture, "{0}\r\n{1}",
                        Resources.RMC_SpellCheck_Error_NotSupportRadioSpecific,
                        Resources.RadioSpecificFieldsShallModifyOnRMC);
                    Interaction.ShowNotificationDialog(message, Resources.Validator_MessageBox_Caption);
                }));

                return ret;
            }

            return true;
        }

    }
}
