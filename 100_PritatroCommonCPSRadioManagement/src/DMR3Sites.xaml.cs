/*
 * Code-behind for the DMR3Sites XAML view, adding no logic beyond loading its markup.
 */
namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    public partial class DMR3Sites
    {
        public DMR3Sites()
        {
            // Builds the elements declared in XAML; they don't exist before this call.
            InitializeComponent();
        }
    }
}
