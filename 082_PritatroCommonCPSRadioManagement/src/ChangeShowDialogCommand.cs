/*
 * Checks whether edited dialog-visibility choices differ from the stored ones, and saves them.
 * Both methods need exactly two DialogVisibility sequences, the new one first and the old one
 * second, and throw ArgumentException for any other arguments. ExecuteCmd merges the two,
 * serializes the result into the settings and saves.
 */
using Settings = Pritatro.CommonCPS.RadioManagement.Global.Properties.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Global.Properties;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class ChangeShowDialogCommand : CpsCommandBase
    {
        public override bool CanExecute(params object[] paras)
        {
            if (paras.Length == 2 && 
                paras[0] is IEnumerable<DialogVisibility> && 
                paras[1] is IEnumerable<DialogVisibility>)
            {
                var newSettings = paras[0] as IEnumerable<DialogVisibility>;
                var oldSettings = paras[1] as IEnumerable<DialogVisibility>;
                
                // This is a left outer join on Operation. A new entry with no old match is paired
                // with null, and null?.Show never equals a bool, so that entry counts as changed.
                // For example, new {A shown} against an empty old list gives true, while two
                // identical lists give false.
                return (from newSetting in newSettings
                    join oldSetting in oldSettings
                        on newSetting.Operation equals oldSetting.Operation into matchedSettings
                   from matchedSetting in matchedSettings.DefaultIfEmpty()
                   where newSetting.Show != matchedSetting?.Show
                   select newSetting).Any();
            }
          
            throw new ArgumentException();
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            if (paras.Length == 2 &&
               paras[0] is IEnumerable<DialogVisibility> && 
               paras[1] is IEnumerable<DialogVisibility>)
            {
                var newSettings = paras[0] as IEnumerable<DialogVisibility>;
                var oldSettings = paras[1] as IEnumerable<DialogVisibility>;

                IEnumerable<DialogVisibility> mergeSettings = DialogVisibility.MergeDialogVisibilities(newSettings, oldSettings);
                Settings.Default.DialogVisibilities = DialogVisibility.SerializeDialogVisibilities(mergeSettings);
                Settings.Default.Save();
                return true;
            }
            throw new ArgumentException();
        }
    }
}
