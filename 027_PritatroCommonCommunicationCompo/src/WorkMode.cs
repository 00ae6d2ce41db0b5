namespace Pritatro.Common.Communication.Component
{
    /// <summary>
    /// How a device discovery service reports devices. Only Broadcast is used.
    /// </summary>
    public enum WorkMode
    {
        Broadcast,
    }
}
