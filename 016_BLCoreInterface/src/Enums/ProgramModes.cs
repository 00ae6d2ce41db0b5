using System;

namespace BL.Core.Interface.Enums
{
    /// <summary>
    /// The programs a constraint runs in (ConsMethodInfo.EnabledInProgram, [HostNode]); the
    /// program that runs is one of them (BllContext), and a constraint runs when its modes hold
    /// that flag. RM is the radio management program, CPS the customer programming software and
    /// CpsRead its read-only edition. Callers also write these modes under other names (Rm,
    /// Master, Radio; Cps, CpsMode, ClientSW, CodePlug; ReadOnly, TorlalioToMatchTransaction),
    /// which stand for the same flag.
    /// </summary>
    [Flags]
    public enum ProgramModes
    {
        RM = 1,
        CPS = 2,
        CpsRead = 4,
        Both = RM | CPS,
        All = RM | CPS | CpsRead,
        ALL = All,
        Rm = RM,
        Master = RM,
        Radio = RM,
        Cps = CPS,
        CpsMode = CPS,
        ClientSW = CPS,
        CodePlug = CPS,
        ReadOnly = CpsRead,
        TorlalioToMatchTransaction = CpsRead,
        // Normal, BEGIN and ClarityShell: every program, as a [HostNode] without a mode.
        Normal = Both,
        BEGIN = Both,
        ClarityShell = Both,
    }
}
