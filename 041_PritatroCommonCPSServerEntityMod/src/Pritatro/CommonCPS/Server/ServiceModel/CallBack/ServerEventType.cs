namespace Pritatro.CommonCPS.Server.ServiceModel.CallBack
{
    /// <summary>
    /// Callers name the type but none of its members, so it has none.
    /// </summary>
    public enum ServerEventType
    {
    }
}
