namespace TALVINOR.RadioFeatures.Consts
{
    using System;

    /// <summary>
    /// Contains constant value of DMR3 Security field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DMR3SecuritySet
    {
        /// <summary>
        /// This is the only security key held here. Its value carries a DMR3 prefix that the member
        /// name leaves out.
        /// </summary>
        public const string PSKDATA_TLSPSK_FLAG = @"DMR3PSKDATA_TLSPSK_FLAG";
    }
}
