using System;

namespace TALVINOR.RadioFeatures.Consts
{
    /// <summary>
    /// Contains constant value of DigitalRXGroupListItems field name associated with their table name in Db configuration
    /// </summary>
    [Serializable]
    public static class DigitalRXGroupListItemsSet
    {
        /// <summary>
        /// This value is also declared in DigitalRXGroupListSet. Keep the two equal.
        /// </summary>
        public const string RXTG_DGUCLCOMP = @"RXTG_DGUCLCOMP";
    }
}
