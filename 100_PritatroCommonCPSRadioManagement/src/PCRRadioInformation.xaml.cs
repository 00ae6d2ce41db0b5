/*
 * Code-behind for a XAML view derived from RMSetEditor; construction loads its markup.
 */
namespace Pritatro.CommonCPS.RadioManagement.SetLibrary
{
    using Pritatro.CommonCPS.RadioManagement.Controls;

    /// <summary>
    /// Interaction logic for PCRRadioInformation.xaml
    /// </summary>
    public partial class PCRRadioInformation : RMSetEditor
    {
        public PCRRadioInformation()
        {
            // Loads the XAML markup, so named elements exist only after this call.
            this.InitializeComponent();
        }
    }
}
