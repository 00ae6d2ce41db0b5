/*
 * Scan editor page, a partial WPF class derived from RMSetEditor that only instantiates its markup
 * on construction.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for Scan.xaml
    /// </summary>
    public partial class Scan : RMSetEditor
    {
        public Scan()
        {
            // Creates the controls declared in the paired XAML.
            InitializeComponent();
        }
    }
}
