using BL.Core.Interface;

namespace BL.ConfigurationEditor.SpecialOperations
{
    static class RefFieldUtil
    {
        /// <summary>
        /// The record a reference field points to; null when the field is null or refers to none.
        /// </summary>
        public static IRecord GetRecordFromRefField(IRefField refField)
        {
            return refField?.SelRecord;
        }
    }
}
