/*
 * Turns a voice announcement file into a PCRVoiceAnnouncement package. ParsePackageFile first
 * rejects paths that match the dot-sequence pattern or have an unsupported extension. ParseVAFile
 * then asks the device validator for a validated path and builds a PCRVAInformation from it.
 * ConvertVA2Package copies that name and URL into the package, so the package always refers to the
 * validated path rather than the raw input.
 */
using CommonUtility;
using System;
using System.Text.RegularExpressions;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.IO;

namespace BL.PackageProcessor
{
    /// <summary>
    ///  Handler of PCR Voice Annoucement Package
    /// </summary>
    public class PCRVAProcessor : IVAPkgProcessor
    {
        /// <summary>
        /// The last alternative, \.{2,}, matches any run of two or more dots anywhere in the path.
        /// For example, "clip..wav" is rejected even though it has no slash next to the dots.
        /// </summary>
        private const string PathTraversalRegex = @"\.{2,}[/\\]|[/\\]\.{2,}|\.{2,}";
        #region IPkgProcessor Members

        public Package ParsePackageFile(Pritatro.CommonCPS.Server.EntityModel.GenericModel.PackageFileInfo packageFile)
        {
            var filePath = packageFile.pkgFile.FullName;

            // Check for path traversal sequences and maliciously named files
            if (Regex.IsMatch(filePath, PathTraversalRegex) || !LPVAUtitity.IsSupportedVAExtension(filePath))
            {
                throw new LegacyCommonException(CommonErrorCode.INVALID_TTS_FILE);
            }

            VAInformation vaInfo = ParseVAFile(filePath);

            return ConvertVA2Package(vaInfo);
        }

        #endregion

        public VAInformation ParseVAFile(String filePath)
        {
            string validatedFilePath = string.Empty;
            // The validator can return a different path in validatedFilePath. Everything after
            // this call uses that path, not the filePath argument.
            if (!PCR.VoiceAnnouncement.IsVAFileForDeviceValid(filePath, out validatedFilePath))
            {
                throw new LegacyCommonException(CommonErrorCode.INVALID_TTS_FILE);
            }
            PCRVAInformation vaFileInfo = new PCRVAInformation
            {
                VAName = Path.GetFileName(validatedFilePath),
                URL = validatedFilePath,
                VAType = VAType.PCR
            };

            return vaFileInfo;
        }

        /// <summary>
        /// Only VAName and URL are read from vaInfo. Any other fields it carries are not copied
        /// into the package.
        /// </summary>
        public Package ConvertVA2Package(VAInformation vaInfo)
        {
            VAPackage pkg = new PCRVoiceAnnouncement
            {
                PackageName = vaInfo.VAName
            };

            pkg.RMFile = new RMFile();
            pkg.RMFile.Url = vaInfo.URL;

            return pkg;
        }
    }
}
