using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;

namespace Pritatro.Common.Communication
{
    /// <summary>
    /// The steps of a radio job that the CPS runs through a device's sequence manager.
    /// </summary>
    public interface ICpsSequenceManager
    {
        IProgressIndicator ProgressIndicator { get; set; }

        ExtendedDeviceInfo ExtendedDeviceInfo { get; set; }

        void OpenSession(ushort sessionID, RadioOperation operation);

        void CloseSession(ushort sessionId, RadioOperation operation, bool pendingDeploy);

        PbaObject ReadDevice(PbaObject referencePba, ushort sessionID);

        PbaObject WriteDevice(PbaObject pbaObject, ushort sessionID, string pcrNewPassword, bool hostedDepotOperation);

        DeviceInfo ReadDeviceInfo();

        ExtendedDeviceInfo ReadExtendedDeviceInfo();

        bool UpdateProgrammingStatus(ProgrammingStatus status, ushort sessionID);
    }

    /// <summary>
    /// A sequence manager that can set up a firmware download (talk group and version).
    /// </summary>
    public interface IFwdl
    {
        bool SetFWDLConfig(ushort tg, string version);
    }

    /// <summary>
    /// A sequence manager that can write only the changed part of a codeplug.
    /// </summary>
    public interface IDifferentialWritable
    {
        bool DifferentialWriteCapableRadio { get; set; }

        bool DifferentialWriteSupported(ushort sessionID, RadioOperation operation);
    }

    // Capabilities a sequence manager declares; no caller asks them for members.

    public interface IIshBlockSupport
    {
    }

    public interface ILanguagePackSupport
    {
    }

    public interface IUpdatesMacAddress
    {
    }

    public interface IRadioParamSupport
    {
    }

    public interface IQueryRadioStatus
    {
    }

    public interface IDepotSequenceManager
    {
    }
}
