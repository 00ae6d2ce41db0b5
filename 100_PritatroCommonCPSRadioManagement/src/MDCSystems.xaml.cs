/*
 * Thin code-behind: an RMSetEditor subclass whose content comes from its XAML.
 */
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for MDCSystems.xaml
    /// </summary>
    public partial class MDCSystems : RMSetEditor
    {
        /// <summary>
        /// Constructs the view by loading the elements declared in MDCSystems.xaml.
        /// </summary>
        public MDCSystems() { InitializeComponent(); }
    }
}
