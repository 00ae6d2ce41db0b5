/*
 * Partial WPF view class that reuses RMSetEditor and adds only a constructor.
 */
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for MDCMessageListItems.xaml
    /// </summary>
    public partial class MDCMessageListItems : RMSetEditor
    {
        /// <summary>
        /// InitializeComponent builds the controls from MDCMessageListItems.xaml, so it must run
        /// before any named element is used.
        /// </summary>
        public MDCMessageListItems() { InitializeComponent(); }
    }
}
