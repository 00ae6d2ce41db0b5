/*
 * Carries a success flag and an open FileStream for an archive operation, both as plain settable
 * properties.
 */
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using System.IO;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    public class ArchiveContext
    {
        public bool Successful { get; set; }

        public FileStream FileLock { get; set; }
    }
}
