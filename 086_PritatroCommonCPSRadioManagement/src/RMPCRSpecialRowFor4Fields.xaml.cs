namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// A row of four fields (a GPIO pin of the accessories set) under
    /// RMPCRSpecialRowFor4FieldsHeaders, like RMPCRSpecialRowFor3Fields2 with one more list.
    /// Written in its plainest form, as no file holds it.
    /// </summary>
    public partial class RMPCRSpecialRowFor4Fields : RMSpecialEditor
    {
        public RMPCRSpecialRowFor4Fields()
        {
            InitializeComponent();
        }
    }
}
