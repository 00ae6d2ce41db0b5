/*
 * Constructs an RMSetEditor page whose content comes entirely from its paired XAML markup.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for RASKeys.xaml
    /// </summary>
    public partial class RASKeys : RMSetEditor
    {
        public RASKeys()
        {
            // Must run before any named XAML element is read.
            InitializeComponent();
        }
    }
}
