using Pritatro.CommonCPS.RadioManagement.Controls;

namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    /// <summary>
    /// Interaction logic for Root.xaml
    /// </summary>
    public partial class Root : RMSetEditor
    {
        public Root()
        {
            // Named editors such as FeatureSets stay null until InitializeComponent has run.
            InitializeComponent();
        }
    }
}
