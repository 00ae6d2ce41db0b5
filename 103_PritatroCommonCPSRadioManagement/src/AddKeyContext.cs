/*
 * A generic set-adding context for any key type derived from KeyBase, holding both the keys on
 * offer and the keys chosen from them.
 */
using System.Collections.ObjectModel;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class AddKeyContext<T> : AddSetsContext where T : KeyBase
    {
        public ObservableCollection<T> KeyCollection { get; set; }

        public ObservableCollection<T> SelectedKeys { get; set; }
    }
}
