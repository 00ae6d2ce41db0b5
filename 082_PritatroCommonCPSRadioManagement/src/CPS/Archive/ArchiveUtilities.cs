/*
 * Maps an archive path to its archive kind using only the file's extension, compared without
 * regard to case and checked in a fixed order, with Unknown when nothing matches. Every path
 * yields the same performance operation type.
 */
using System;
using System.IO;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive
{
    /// <summary>
    /// Tells an archive file's kind from its extension, for OpenArchiveCommand.
    /// </summary>
    internal static class ArchiveUtilities
    {
        public static Cps2ArchiveTypes GetArchiveType(string filePath)
        {
            // The extension includes the dot: "a.CTB" gives ".CTB", which matches ".ctb" and
            // yields ExtendCtb. A null path gives a null extension, which matches nothing and
            // yields Unknown.
            string extension = Path.GetExtension(filePath);
            if (TempArchiveIo.FileExtension.Equals(extension, StringComparison.OrdinalIgnoreCase)) return Cps2ArchiveTypes.TempCodeplug;
            if (XpbaArchiveIo.FileExtension.Equals(extension, StringComparison.OrdinalIgnoreCase)) return Cps2ArchiveTypes.Cps2Dat;
            if (".ctb".Equals(extension, StringComparison.OrdinalIgnoreCase)) return Cps2ArchiveTypes.ExtendCtb;
            if (".xctb".Equals(extension, StringComparison.OrdinalIgnoreCase)) return Cps2ArchiveTypes.XCtb;
            return Cps2ArchiveTypes.Unknown;
        }

        /// <summary>
        /// Every archive kind is measured as an archive open.
        /// </summary>
        public static OperationType GetOperationType(string filePath)
        {
            // The path is not read; every archive is measured as ArchiveOpenArchive.
            return OperationType.ArchiveOpenArchive;
        }
    }
}
