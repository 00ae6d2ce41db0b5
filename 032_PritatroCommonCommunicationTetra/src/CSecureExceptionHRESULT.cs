namespace Pritatro.Common.Communication.TetraSecurity
{
    /// <summary>
    /// Names of the core security error ids (CSecureException.MapErrorIdToString). No file names
    /// any of them, so an id maps to its number.
    /// </summary>
    internal enum CSecureExceptionHRESULT
    {
    }
}
