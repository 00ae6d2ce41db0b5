using System.Collections.ObjectModel;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A field edited as a choice from a list. The list editor rebuilds the choices
    /// (RefreshChoices) when the field is not a reference field.
    /// </summary>
    public interface IListEdit
    {
        ObservableCollection<ListFieldItem> Items { get; }

        int SelectedIndex { get; set; }

        bool SortedDefaultValue { get; set; }

        bool IsReferField { get; }

        void RefreshChoices(bool isSortRequired);
    }
}
