namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Revert Channel List field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3RevertChannelListSet
    {
        /// <summary>
        /// This is the header key for the revert channel list. Items use RCLISTDLL.
        /// </summary>
        public const string Alias = @"RCLISTDLH_LIST_ALIAS";
    }
}
