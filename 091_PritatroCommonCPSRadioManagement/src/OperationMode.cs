namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// The mode the client runs in: Fleet is the radio management client of a server; CPS is the
    /// desktop program, which runs without a server on the local CpsAccessor. The desktop program
    /// sets MainApp and its code tests Independent, Cps, CpsMode, CPS, CPS2, BSP, Single, Interactive (the
    /// mode that may show dialogs) and Release (097's licence dialog): all name that one mode; RM, Server and Debug name Fleet. Nothing sets the other
    /// modes (Upgrade writes archives uncompressed); no caller shows their numbers, so they follow
    /// in order.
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
        Upgrade,
        CloudPlugin,
        Demo,

        Cps = CPS,
        CPS2 = CPS,
        BSP = CPS,
        MainApp = CPS,
        Independent = CPS,
        Single = CPS,
        CpsMode = CPS,
        Interactive = CPS,
        RM = Fleet,
        Server = Fleet,
        Release = CPS,
        Debug = Fleet,
    }
}
