/*
 * Joins the FiveToneCalls markup to RMSetEditor and adds no members.
 */
using System.Windows.Controls;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for fivetonecalls.xaml
    /// </summary>
    public partial class FiveToneCalls : RMSetEditor
    {
        /// <summary>
        /// InitializeComponent creates the controls declared in the paired markup and connects its
        /// named elements.
        /// </summary>
        public FiveToneCalls() { InitializeComponent(); }
    }
}
