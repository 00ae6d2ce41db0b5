/*
 * Carries a previous-session ID and an archive flag, set at construction and read-only to callers.
 */
namespace Pritatro.Common.Parameters
{
    public class SessionParameter
    {
        public ushort PreviousSessionID { get; private set; }
        public bool ArchiveSession { get; private set; }

        /// <summary>
        /// Omitted arguments give session ID 0 and no archiving.
        /// </summary>
        public SessionParameter(ushort previousSessionID = 0, bool archiveSession = false)
        {
            PreviousSessionID = previousSessionID;
            ArchiveSession = archiveSession;
        }
    }
}
