namespace BL.RFHooksInterfaces
{
    /// <summary>
    /// A product family's plug-in handler. Name is the key it is known by: "CompileManager",
    /// "CMDBLLLogicManager", "SyncMapHandler", "SyncSpecialLogic", "CECreater", "PacSpecialLogic".
    /// </summary>
    public interface IRFHandler
    {
        string Name { get; }
    }
}
