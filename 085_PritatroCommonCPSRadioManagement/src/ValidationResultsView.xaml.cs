using System.Windows.Controls;
using System.Windows.Input;
using CommonServiceLocator;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// The configuration editor's validation results pane of the main window: the selected row
    /// becomes the editor's SelectedInvalidResult, a double click goes to the invalid field.
    /// </summary>
    public partial class ValidationResultsView : UserControl
    {
        public ValidationResultsView()
        {
            DataContext = ServiceLocator.Current.GetInstance<ConfigEditorViewModel>();
            InitializeComponent();
            dgrValidationResults.SelectedItems.Records.CollectionChanged += (s, e) =>
                ((ConfigEditorViewModel)DataContext).SelectedInvalidResult = dgrValidationResults.SelectedItems.Records.Count > 0
                    ? ((DataRecord)dgrValidationResults.SelectedItems.Records[0]).DataItem as InvalidResultItem : null;
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ((ConfigEditorViewModel)DataContext).GotoFieldCommand.Execute(((DataRecordPresenter)sender).DataRecord.DataItem as RfGuiPath);
        }
    }
}
