namespace Pritatro.CommonCPS.RadioManagement.Controls
{
    /// <summary>
    /// A list that shows items to pick from (the resource groups), in its plainest form: the
    /// styled list box. No file shows a look of its own.
    /// </summary>
    public class RMDisplayList : RMListBox
    {
    }
}
