/*
 * A markup-backed RMSetEditor whose code-behind holds nothing but construction.
 */
using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for CommonTrunkingWide.xaml
    /// </summary>
    public partial class CommonTrunkingWide : RMSetEditor
    {
        public CommonTrunkingWide()
        {
            // Must run first so the markup's elements exist.
            InitializeComponent();
        }
    }
}
