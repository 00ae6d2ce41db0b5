/*
 * WPF editor view deriving from RMSetEditor, with no members beyond construction.
 */
using System.Windows.Controls;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for Mandown.xaml
    /// </summary>
    public partial class Mandown : RMSetEditor
    {
        /// <summary>
        /// InitializeComponent reads Mandown.xaml and creates its controls; without it those
        /// controls are never created.
        /// </summary>
        public Mandown() { InitializeComponent(); }
    }
}
