namespace BL.DBNodeOperation
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;

    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.EntityModel;

    /// <summary>
    /// The fields that every set holds: the stored record's properties marked
    /// [CreateBLField(true)] (SetName, LastModifiedDate, Comments).
    /// </summary>
    public static class CommonProperty
    {
        private static readonly PropertyInfo[] Properties = typeof(Record).GetProperties()
            .Where(p => p.GetCustomAttribute<CreateBLFieldAttribute>()?.CreateBLField == true).ToArray();

        /// <summary>
        /// The common fields by name, with the name of their value's type.
        /// </summary>
        public static IReadOnlyDictionary<string, string> SetCommonProperty { get; } =
            Properties.ToDictionary(p => p.Name, p => p.PropertyType.Name);

        /// <summary>
        /// Gives the record's common fields the values of the stored record, as invariant text;
        /// a common field the record lacks is passed over.
        /// </summary>
        public static void ApplyValue(Record dbRecord, IRecord record)
        {
            foreach (PropertyInfo property in Properties)
            {
                if (record.GetChild(property.Name) is IField field)
                {
                    field.SetFieldInternalValue(Convert.ToString(property.GetValue(dbRecord), CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
