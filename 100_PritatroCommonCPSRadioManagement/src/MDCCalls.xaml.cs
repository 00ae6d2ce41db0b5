/*
 * WPF code-behind for an editor view built on RMSetEditor.
 */
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for MDCCalls.xaml
    /// </summary>
    public partial class MDCCalls : RMSetEditor
    {
        /// <summary>
        /// Loads the layout declared in MDCCalls.xaml; skipping the call leaves its declared
        /// controls unloaded.
        /// </summary>
        public MDCCalls() { InitializeComponent(); }
    }
}
