/*
 * Defines the enumerations for device control: a set of control operations that can be combined, a
 * one-byte success or failure result, and the kinds of LP update.
 */
using System;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// With the Flags attribute, operations combine by bitwise OR; each member has its own bit, so
    /// TurnOffRadio | RemoveRadio is 0x11.
    /// </summary>
    [FlagsAttribute()]
    public enum DeviceControlOperationType
    {
        None = 0,
        TurnOffRadio = 0x01,      // 0000 0000 0000 0001
        LLPIsAvailable = 0x02,    // 0000 0000 0000 0010
        SwitchModeToNormal = 0x04,         // 0000 0000 0000 0100
        SwitchModeToKernel = 0x08,       // 0000 0000 0000 1000
        RemoveRadio = 0x10,
    };

    public enum DeviceControlResult : byte
    {
        Success = 0x00,
        Failure = 0x01
    };

    public enum LPUpdateType
    {
        NoLPUpdate = 0x00,
        OnlyWriteNoDeleteLP = 0x01,
        WriteThenDeletLP = 0x02,
        DeleteThenWriteLP = 0x03,
        DeleteAllLP = 0x04,
        NewLPWrite = 0x05,
    };
}
