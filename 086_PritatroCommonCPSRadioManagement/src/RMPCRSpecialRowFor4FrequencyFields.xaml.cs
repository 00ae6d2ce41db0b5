namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// A row of a five-tone decode tone's four fields under RMPCRSpecialRowFor4FrequencyFieldsHeaders:
    /// enable, frequency, minimum and maximum duration. Written in its plainest form, as no file
    /// holds it.
    /// </summary>
    public partial class RMPCRSpecialRowFor4FrequencyFields : RMSpecialEditor
    {
        public RMPCRSpecialRowFor4FrequencyFields()
        {
            InitializeComponent();
        }
    }
}
