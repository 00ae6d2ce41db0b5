namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// The resource kinds the server checks access for (CheckAccessForResource); each is sent by
    /// its name.
    /// </summary>
    public static class ResourceTypes
    {
        public const string DataMining = "DataMining";
    }
}
