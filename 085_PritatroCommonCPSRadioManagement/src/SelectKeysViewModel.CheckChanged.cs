/*
 * Keeps AddKeyContext.SelectedKeys in step with the check boxes. A single box toggles its own key,
 * and the select-all box either clears the selection or adds every key of KeyCollection or of a
 * passed list.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// The check box handlers of the key selection dialogs: one key, or all keys (or a listed group).
    /// </summary>
    public abstract partial class SelectKeysViewModel<T>
    {
        private void FieldCheckChanged(object[] paras)
        {
            // paras[1] is the check state before the toggle.
            T key = paras[0] as T;
            // When paras[1] is true, the box was checked and is now unchecked, so the key leaves
            // the selection. A value that is not a T arrives as null.
            if ((bool)paras[1])
            {
                this.AddKeyContext.SelectedKeys.Remove(key);
            }
            else
            {
                this.AddKeyContext.SelectedKeys.Add(key);
            }
        }

        private void SelectedAllCheckChanged(object parameters)
        {
            object[] objs = parameters as object[];
            // The parameter is either a bare bool? or an array holding the bool? first and a
            // List<UIModelBase> second. A null check state counts as false and clears the
            // selection.
            bool isSelectedAll = objs == null ? ((bool?)parameters).GetValueOrDefault() : ((bool?)objs[0]).GetValueOrDefault();
            if (!isSelectedAll)
            {
                this.AddKeyContext.SelectedKeys.Clear();
                return;
            }
            if (objs == null)
            {
                foreach (T key in this.AddKeyContext.KeyCollection)
                {
                    this.AddKeyContext.SelectedKeys.Add(key);
                }
            }
            else
            {
                // Each model is added as T, so a model of another type is added as null.
                foreach (UIModelBase model in (List<UIModelBase>)objs[1])
                {
                    this.AddKeyContext.SelectedKeys.Add(model as T);
                }
            }
        }
    }
}
