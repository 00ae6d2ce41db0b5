using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Set
{
    public abstract partial class SelectKeysViewModel<T>
    {
        /// <summary>
        /// paras[0] is the key and paras[1] its check state before the click: true removes it,
        /// false adds it.
        /// </summary>
        private void FieldCheckChanged(object[] paras)
        {
            var key = paras[0] as T;
            if ((bool)paras[1])
            {
                this.AddKeyContext.SelectedKeys.Remove(key);
            }
            else
            {
                this.AddKeyContext.SelectedKeys.Add(key);
            }
        }

        /// <summary>
        /// Takes a bare bool? for the whole list, or an object[] of {bool? selectAll,
        /// List&lt;UIModelBase&gt; filteredRows}; null or false clears the selection.
        /// </summary>
        private void SelectedAllCheckChanged(object parameters)
        {
            object[] paras = parameters as object[];
            bool selectAll = (paras == null ? (bool?)parameters : (bool?)paras[0]).GetValueOrDefault();
            if (!selectAll)
            {
                this.AddKeyContext.SelectedKeys.Clear();
                return;
            }
            IEnumerable<object> rows = paras == null ? (IEnumerable<object>)this.AddKeyContext.KeyCollection : paras[1] as List<UIModelBase>;
            // Keys already selected are skipped so none appears twice.
            foreach (var row in rows)
            {
                if (!this.AddKeyContext.SelectedKeys.Contains(row as T))
                {
                    this.AddKeyContext.SelectedKeys.Add(row as T);
                }
            }
        }
    }
}
