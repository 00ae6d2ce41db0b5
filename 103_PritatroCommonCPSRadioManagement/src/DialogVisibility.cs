/*
 * Models whether the dialog for one user operation should be shown, and converts these settings to
 * and from a serializable form kept in the application settings. Reading goes from the settings
 * through GetDialogVisibilitiesSetting, which reloads them and parses each operation name
 * case-insensitively into the enum, to GetDialogVisibilitySetting, which treats an operation with
 * no entry as shown. MergeDialogVisibilities lays new choices over existing ones, and
 * SerializeDialogVisibilities turns the result back into names and flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class DialogVisibility : UIModelBase 
    {  private UserOperationType _operation;
         
            public UserOperationType Operation
            {
                get { return _operation; }
                set
                {
                    if (value != _operation)
                    {
                        _operation = value;
                        RaisePropertyChanged("Operation");
                    }
                }
            }

            private bool _show;
              
            public bool Show
            {
                get { return _show; }
                set
                {
                    if (value != _show)
                    {
                        _show = value;
                        RaisePropertyChanged("Show");
                    }
                }
            }

            public static IEnumerable<DialogVisibility> GetDialogVisibilitiesSettingFromSerialization(SerializableDialogVisibilities visibilities)
            {
                // The Select is lazy: each enumeration parses again and creates new objects, and
                // an operation name that matches no enum member makes Enum.Parse throw at that
                // point.
                return visibilities.Dialogs.Select(serializableDialog =>
                {
                    var setting = new DialogVisibility();
                    setting.Operation = (UserOperationType)Enum.Parse(typeof(UserOperationType), serializableDialog.Operation, true);
                    setting.Show = serializableDialog.Show;
                    return setting;
                });
            }

            public static IEnumerable<DialogVisibility> GetDialogVisibilitiesSetting()
            {
                // Reload drops the cached in-memory values, so the most recently saved settings
                // are read.
                Global.Properties.Settings.Default.Reload();
                return GetDialogVisibilitiesSettingFromSerialization(Global.Properties.Settings.Default.DialogVisibilities);
            }

            public static bool GetDialogVisibilitySetting(UserOperationType operation, IEnumerable<DialogVisibility> visibilities)
            {
                // A null list makes this read the stored settings instead.
                var result = (visibilities ?? GetDialogVisibilitiesSetting()).Where(dialog => dialog.Operation == operation);
                // No entry means the dialog is shown, and Single throws if the same operation
                // appears twice. Example: with entries {A: false} and a query for B, the result is
                // true.
                return !result.Any() ? true : result.Single().Show;
            }

            public static bool GetDialogVisibilitySetting(UserOperationType operation)
            {
                return GetDialogVisibilitySetting(operation, GetDialogVisibilitiesSetting());
            }

            public static SerializableDialogVisibilities SerializeDialogVisibilities(IEnumerable<DialogVisibility> visibilities)
            {
                return new SerializableDialogVisibilities()
                {
                    Dialogs = visibilities.Select(setting => new SerializableDialogVisibilities.SerializableDialog()
                    {
                        Operation = setting.Operation.ToString(),
                        Show = setting.Show,
                    }).ToList(),
                };
            }

            public static IEnumerable<DialogVisibility> MergeDialogVisibilities(IEnumerable<DialogVisibility> newSettings, IEnumerable<DialogVisibility> existingSettings)
            {
                // ToDictionary throws if the existing settings hold the same operation twice. The
                // new settings then overwrite or add entries, so a later duplicate in newSettings
                // wins. Example: existing {A: true, B: false} plus new {B: true} gives {A: true,
                // B: true}.
                var currentSettingsMapping = existingSettings.ToDictionary(d => d.Operation, d => d.Show);
                foreach (var visibility in newSettings)
                {
                    currentSettingsMapping[visibility.Operation] = visibility.Show;
                }

                // The result is lazy, and its order follows dictionary enumeration, not either
                // input's order.
                return currentSettingsMapping.Select(setting => new DialogVisibility()
                {
                    Operation = setting.Key,
                    Show = setting.Value,
                });
            }
    }
}
