using System.Windows.Controls;
using System.Windows.Input;
using CommonServiceLocator;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// The configuration editor's warning messages pane of the main window: the selected row
    /// becomes the editor's SelectedWarningResult, a double click goes to the field.
    /// </summary>
    public partial class WarningMessagesView : UserControl
    {
        public WarningMessagesView()
        {
            DataContext = ServiceLocator.Current.GetInstance<ConfigEditorViewModel>();
            InitializeComponent();
            dgrWarnings.SelectedItems.Records.CollectionChanged += (s, e) =>
                ((ConfigEditorViewModel)DataContext).SelectedWarningResult = dgrWarnings.SelectedItems.Records.Count > 0
                    ? ((DataRecord)dgrWarnings.SelectedItems.Records[0]).DataItem as WarningResultItem : null;
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ((ConfigEditorViewModel)DataContext).GotoFieldCommand.Execute(((DataRecordPresenter)sender).DataRecord.DataItem as RfGuiPath);
        }
    }
}
