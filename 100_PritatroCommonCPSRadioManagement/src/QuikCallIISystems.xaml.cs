/*
 * Code-behind for a WPF editor page derived from RMSetEditor. Its construction only builds the
 * layout declared in its XAML.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for QuikCallIISystems.xaml
    /// </summary>
    public partial class QuikCallIISystems : RMSetEditor
    {
        public QuikCallIISystems()
        {
            // Builds this page's element tree from its XAML markup.
            InitializeComponent();
        }
    }
}
