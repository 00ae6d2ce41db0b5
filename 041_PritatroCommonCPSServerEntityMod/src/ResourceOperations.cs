namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// The operations on a resource the server checks access for (CheckAccessForResource,
    /// CheckAccessForRadioResources); each is sent by its name.
    /// </summary>
    public static class ResourceOperations
    {
        public const string write = "write";

        public const string modify = "modify";
    }
}
