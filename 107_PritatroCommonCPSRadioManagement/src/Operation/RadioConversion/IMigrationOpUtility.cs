using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Operation.RadioConversion
{
    /// <summary>
    /// The download-folder helper the conversion sequences use (see MigrationOpUtility); tests
    /// pass their own.
    /// </summary>
    public interface IMigrationOpUtility
    {
        Radio CreateConversionRadioByArchiveFile(ConvertTRadioInfo convertionInfo);

        void ClearLocalFolder(FileType fileType);
    }
}
