namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// Editor of a digit lockout bitmap field (the encoder set), in its plainest form: the string
    /// field editor. No file shows a look of its own.
    /// </summary>
    public class RMBitmapFieldEditor : RMStringFieldEditor
    {
    }
}
