namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Editor of an FPGA version text field (the radio information set), in its plainest form: the
    /// string field editor. No file shows a look of its own.
    /// </summary>
    public class RMFpgaStringFieldEditor : RMStringFieldEditor
    {
    }
}
