namespace Pritatro.CommonCPS.RadioManagement.RadioLicense
{
    using System.Windows.Controls;

    /// <summary>
    /// The device licence activation dialog: the connected radios to choose from, or the features
    /// that can be activated on the chosen radio, as its context shows.
    /// </summary>
    public partial class ActivateDevicesView : UserControl
    {
        public ActivateDevicesView()
        {
            this.InitializeComponent();
        }
    }
}
