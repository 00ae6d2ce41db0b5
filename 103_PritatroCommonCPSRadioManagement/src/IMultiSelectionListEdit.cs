using System.Windows.Input;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A field edited with two lists, available and selected items, that the items mover controls
    /// bind to: the items highlighted in each list and the commands that move them across.
    /// </summary>
    public interface IMultiSelectionListEdit
    {
        ObservableCollectionFast<ListFieldItem> AvailableListBoxSelectedItems { get; }

        ObservableCollectionFast<ListFieldItem> SelectedListBoxSelctedItems { get; }

        int SelectedIndex { get; set; }

        ICommand AddCommand { get; }

        ICommand RemoveCommand { get; }

        /// <summary>
        /// False until the lists have been filled once.
        /// </summary>
        bool IsInitialized { get; }

        void RefreshItemList(bool isRefreshSelectedListOnly = false);
    }

    /// <summary>
    /// A two-list field whose selected members carry flags, shown by the member flag list control.
    /// </summary>
    public interface IMemberFlagList
    {
        ObservableCollectionFast<ListFieldItem> AvailableListBoxSelectedItems { get; }

        ObservableCollectionFast<ListFieldItem> SelectedListBoxSelctedItems { get; }

        ICommand AddCommand { get; }

        ICommand RemoveCommand { get; }
    }
}
