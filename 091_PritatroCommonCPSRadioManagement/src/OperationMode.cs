namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// The mode the client runs in: Fleet is the radio management client of a server; CPS is the
    /// desktop program, which runs without a server on the local CpsAccessor. The desktop program
    /// sets MainApp and its code tests Independent, Cps, CPS and Single: all name that one mode; RM
    /// names Fleet.
    /// Nothing sets the other modes; no caller shows their numbers, so they follow in order.
    /// </summary>
    public enum OperationMode
    {
        Fleet,
        CPS,
        OssOfflineEditing,
        TeleportView,
        Writer,
        Online,
        SinglePersonality,

        Cps = CPS,
        MainApp = CPS,
        Independent = CPS,
        Single = CPS,
        RM = Fleet,
    }
}
