namespace Pritatro.CommonCPS.Server.CommonDBConstants.AccessControl
{
    /// <summary>
    /// The entity names a permission may not be granted to. No file of the program names them, so
    /// the list holds none.
    /// </summary>
    public static class AccessControlEntities
    {
        public static readonly string[] ReservedEntities = new string[0];
    }
}
