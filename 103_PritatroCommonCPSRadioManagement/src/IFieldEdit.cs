namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A field the configuration editor shows in an editor control (FieldBase).
    /// </summary>
    public interface IFieldEdit
    {
        bool IsVisible { get; }
    }
}
