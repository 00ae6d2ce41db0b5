namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A field edited as text.
    /// </summary>
    public interface IStringEdit
    {
        string Text { get; set; }

        int MaxLength { get; }
    }
}
