namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3ControlChannelList list name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3ControlChannelListSet
    {
        /// <summary>
        /// This is the list header key. Per-item fields use the CCLDLL prefix in
        /// DMR3ControlChannelListItemsSet.
        /// </summary>
        public const string Alias = @"CCLISTDLH_LIST_ALIAS";
    }
}
