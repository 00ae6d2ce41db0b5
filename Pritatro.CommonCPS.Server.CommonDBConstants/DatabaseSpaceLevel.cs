namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The server database's space level, one of three (RMServerAccessor.GetDatabaseSpaceStatus);
    /// the client warns on the two above Normal (texts DBSpaceWarning..., DBSpaceCritical...).
    /// </summary>
    public enum DatabaseSpaceLevel
    {
        Normal,
        Warning,
        Critical,
    }
}
