/*
 * Joins the FiveToneSystems markup to RMSetEditor and adds no members.
 */
using System.Windows.Controls;
using System.Windows;
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for fivetonesystems.xaml
    /// </summary>
    public partial class FiveToneSystems : RMSetEditor
    {
        /// <summary>
        /// InitializeComponent must run first so that the controls declared in the markup exist.
        /// </summary>
        public FiveToneSystems() { InitializeComponent(); }
    }
}
