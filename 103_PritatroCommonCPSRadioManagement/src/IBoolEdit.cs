namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A field edited as a check box.
    /// </summary>
    public interface IBoolEdit
    {
        bool IsChecked { get; set; }
    }
}
