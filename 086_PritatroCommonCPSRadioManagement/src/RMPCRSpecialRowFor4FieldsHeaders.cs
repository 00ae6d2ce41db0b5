namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// The four column headers above RMPCRSpecialRowFor4Fields rows, in their plainest form: the
    /// four-column header of the frequency rows.
    /// </summary>
    public class RMPCRSpecialRowFor4FieldsHeaders : RMPCRSpecialRowFor4FrequencyFieldsHeaders
    {
    }
}
