namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor.CopyPaste.Failing
{
    /// <summary>
    /// One paste or import failure: the model it concerns and the value that failed. ToString
    /// gives the message shown to the user.
    /// </summary>
    public interface IFailType
    {
        UIModelBase Model { get; }

        string InvalidValue { get; }
    }
}
