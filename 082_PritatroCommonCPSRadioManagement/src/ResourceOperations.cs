namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// The permissions that the access checks of the local service ask for on a resource.
    /// </summary>
    public static class ResourceOperations
    {
        public const string modify = "modify";

        public const string write = "write";
    }
}
