using System.Windows.Controls;
using System.Windows.Input;
using CommonServiceLocator;
using Infragistics.Windows.DataPresenter;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.ConfigurationEditor
{
    /// <summary>
    /// The configuration editor's search results pane of the main window: lists the editor's
    /// search results; a double click goes to the found field.
    /// </summary>
    public partial class SearchResultView : UserControl
    {
        public SearchResultView()
        {
            DataContext = ServiceLocator.Current.GetInstance<ConfigEditorViewModel>();
            InitializeComponent();
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ((ConfigEditorViewModel)DataContext).GotoFieldCommand.Execute(((DataRecordPresenter)sender).DataRecord.DataItem as RfGuiPath);
        }
    }
}
