namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Values of the DMR3 fields that the entities store as int. Only Trunk is named by a caller
    /// (the FNE type that lets the system's authentication key be edited), and nothing shows its
    /// number, so it is the first.
    /// </summary>
    public static class DMR3DataType
    {
        public static class FNEType
        {
            public const int Trunk = 0;
        }
    }
}
