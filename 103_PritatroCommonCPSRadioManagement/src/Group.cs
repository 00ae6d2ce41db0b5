namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// A radio group as the client shows it (the groups view, MoveDeviceContext.Groups).
    /// </summary>
    public class Group : UIModelBase
    {
        public string Name { get; set; }
    }
}
