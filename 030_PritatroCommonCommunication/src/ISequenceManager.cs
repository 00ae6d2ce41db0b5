using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// The steps of a radio job that a sequence manager runs over its protocol: a session around
    /// reading or writing the codeplug and the radio's identity.
    /// </summary>
    public interface ISequenceManager
    {
        IProgressIndicator ProgressIndicator { get; set; }

        void OpenSession(ushort sessionID, RadioOperation operation);

        void CloseSession(ushort sessionID, RadioOperation operation, bool pendingDeploy);

        PbaObject ReadDevice(PbaObject referencePba, ushort sessionID, List<ushort> skippedIshTypes = null);

        PbaObject WriteDevice(PbaObject writePBA, ushort sessionID, string pcrNewPassword, bool hostedDepotOperation);

        DeviceInfo ReadDeviceInfo();

        ExtendedDeviceInfo ReadExtendedDeviceInfo();

        bool UpdateProgrammingStatus(ProgrammingStatus status, ushort sessionID);
    }

    /// <summary>
    /// A sequence manager that can flash firmware and codeplug updates into a radio.
    /// </summary>
    public interface IUpdatesDeviceForFlash
    {
        void UpdateDevice(PbaObject pbaObject, ushort sessionId, bool hostedDepotOperation);

        void ValidateUpdate();
    }
}
