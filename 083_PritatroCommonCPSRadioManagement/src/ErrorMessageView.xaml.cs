/*
 * Hosts a UserControl whose view model is supplied through a MEF import. The ViewModel property
 * stores it as the DataContext and reads it back, giving null if the DataContext holds another
 * type.
 */
namespace Pritatro.CommonCPS.RadioManagement.Common
{
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ErrorMessageView.xaml
    /// </summary>
    public partial class ErrorMessageView : UserControl
    {
        public ErrorMessageView()
        {
            this.InitializeComponent();
        }
        [Import]
        public ErrorMessageViewModel ViewModel
        {
            get { return DataContext as ErrorMessageViewModel; }
            set { this.DataContext = value; }
        }
    }
}
