namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Status Message List field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3StatusMessageListItemsSet
    {
        /// <summary>
        /// Number and Status together make up one status message entry.
        /// </summary>
        public const string Number = @"DMR3SMLDLL_DMR3STATUSNUMBER";

        public const string Status = @"DMR3SMLDLL_DMR3STATUSALIAS";
    }
}
