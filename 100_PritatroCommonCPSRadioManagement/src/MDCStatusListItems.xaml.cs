/*
 * Editor view for status list items; its only code is the XAML-loading constructor.
 */
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for MDCStatusListItems.xaml
    /// </summary>
    public partial class MDCStatusListItems : RMSetEditor
    {
        /// <summary>
        /// Builds the visual tree described in MDCStatusListItems.xaml; named elements stay null
        /// until this call returns.
        /// </summary>
        public MDCStatusListItems() { InitializeComponent(); }
    }
}
