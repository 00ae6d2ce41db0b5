/*
 * Validates the NTPSERVER_NTPSERVER field as ASCII text. One rule is registered for radio mode and
 * one for codeplug mode, and they differ only in the boolean flag they pass to the shared ASCII
 * check.
 */
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using TALVINOR.RadioFeatures.Utility;

namespace TALVINOR.RadioFeatures.Constraints.NtpServer
{
    [ConstraintSettingClass(CodePlugConstraintConstants.NTPServer, ConstraintLevel.Internal)]
    public static class NtpServerInternal
    {
        [HostNode(ConstraintName.Valid, "NTPSERVER_NTPSERVER", ProgramModes.Radio)]
        public static bool NtpServer_Valid_Rm(INode self)
        {
            return FieldValueRelatedUtil.ValidateAsciiField(self, true);
        }

        [HostNode(ConstraintName.Valid, "NTPSERVER_NTPSERVER", ProgramModes.CodePlug)]
        public static bool NtpServer_Valid_Cps(INode self)
        {
            return FieldValueRelatedUtil.ValidateAsciiField(self, false);
        }
    }
}
