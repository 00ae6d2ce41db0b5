namespace Pritatro.CommonCPS.RadioManagement.ConfigManagement.Base
{
    /// <summary>
    /// A field that names the editor control its GUI information gives it, e.g.
    /// "RMNumericFieldEditor".
    /// </summary>
    public interface IControlType
    {
        string ControlType { get; }
    }
}
