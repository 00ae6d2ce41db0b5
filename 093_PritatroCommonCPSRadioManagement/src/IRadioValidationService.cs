/*
 * Declares the radio checks that run before a programming job is created. The SecurityFieldRequest
 * that ValidateDevice puts out is what RefreshLastProgrammedDate takes, so the validation comes
 * first.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// Checks a radio before a programming job is created for it.
    /// </summary>
    public interface IRadioValidationService
    {
        /// <summary>
        /// Besides checking, this overload also hands back the job type to use in place of type.
        /// The other overload does not.
        /// </summary>
        void ValidateDevice(Radio radio, JobType type, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified,
            TransportPreference transport, bool isWriteProtected, bool isGeneratingConfig, out SecurityFieldRequest updatedCP, out int supportedConnections,
            out JobType correctedJobType);

        void ValidateDevice(Radio radio, JobType type, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified,
            TransportPreference transport, bool isWriteProtected, bool isGeneratingConfig, out SecurityFieldRequest updatedCP, out int supportedConnections);

        void RefreshLastProgrammedDate(SecurityFieldRequest updatedCP);
    }
}
