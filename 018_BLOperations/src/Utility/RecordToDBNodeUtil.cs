using System;
using System.Globalization;
using BL.Core.Interface;
using BL.DBNodeOperation;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Operations
{
    /// <summary>
    /// Turns BL fields and records into their stored DBNode form, the reverse of what the
    /// constructor's CreateBLRecordsVisitor and CommonProperty.ApplyValue read.
    /// </summary>
    internal static class RecordToDBNodeUtil
    {
        /// <summary>
        /// A stored field with the BL field's name and culture-insensitive value; a reference
        /// field also keeps the set type it refers to.
        /// </summary>
        public static Field CreateField(IField blField)
        {
            Field field = blField is IRefField refField ? new DBRefField { ReferSetName = refField.CurReferSetType } : new Field();
            field.Name = blField.Name;
            field.UseMVODefault = blField.UseMVODefault;
            field.Value = blField.StrValueCultureInsensitive;
            return field;
        }

        /// <summary>
        /// Whether the field is stored: virtual, radio-specific and common fields are not (common
        /// fields are properties of the stored record).
        /// </summary>
        public static bool IsStoredField(IField blField)
        {
            return !blField.IsVirtual && !blField.IsRadioSpecific && !CommonProperty.SetCommonProperty.ContainsKey(blField.Name);
        }

        /// <summary>
        /// A stored record named by its number, with the BL record's index, UUID, timestamp and
        /// common field values, and no fields yet.
        /// </summary>
        public static Record CreateRecord(IRecord blRecord)
        {
            var record = new Record
            {
                Name = blRecord.RecNum.ToString(CultureInfo.InvariantCulture),
                Index = blRecord.RecNum,
                UUID = blRecord.UUID,
                Timestamp = blRecord.Timestamp
            };
            HandleCommonPropertyValue(blRecord, record);
            return record;
        }

        /// <summary>
        /// Gives the stored record the values of the BL record's common fields (SetName,
        /// LastModifiedDate, Comments); a common field the record lacks or leaves empty is passed over.
        /// </summary>
        public static void HandleCommonPropertyValue(IRecord blRecord, Record record)
        {
            foreach (string name in CommonProperty.SetCommonProperty.Keys)
            {
                string value = (blRecord.GetChild(name) as IField)?.StrValueCultureInsensitive;
                if (!string.IsNullOrEmpty(value))
                {
                    var property = typeof(Record).GetProperty(name);
                    property.SetValue(record, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
