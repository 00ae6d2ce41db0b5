namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Marks the UI models (UIModelBase and its records).
    /// </summary>
    public interface IUIModelBase
    {
    }
}
