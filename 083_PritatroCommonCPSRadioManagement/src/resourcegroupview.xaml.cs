/*
 * Code-behind whose constructor only builds the XAML-defined content of this view.
 */
using System.Windows.Controls;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    public partial class ResourceGroupView
    {
        public ResourceGroupView()
        {
            InitializeComponent();
        }
    }
}
