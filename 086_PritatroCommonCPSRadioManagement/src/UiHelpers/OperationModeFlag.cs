using System;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// The operation modes as flags, so one value can name several modes. Members carry the names
    /// of OperationMode, which is matched to them by name; ViewWithoutPermission adds the right to
    /// show key values without a password.
    /// </summary>
    [Flags]
    public enum OperationModeFlag
    {
        None = 0,
        Fleet = 1,
        CPS = 2,
        OssOfflineEditing = 4,
        TeleportView = 8,
        ViewWithoutPermission = 16,
        Writer = 32,
        Online = 64,
        SinglePersonality = 128,

        Cps = CPS,
        MainApp = CPS,
        Independent = CPS,
        Single = CPS,
    }
}
