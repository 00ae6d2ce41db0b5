using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// The fields of a set, in display order, reachable by field name. A name that no field has
    /// gives null. Null is the empty collection of a set that has no fields of its own.
    /// </summary>
    public class FieldCollection : Collection<FieldBase>
    {
        public static readonly FieldCollection Null = new FieldCollection();

        public FieldBase this[string fieldName]
        {
            get
            {
                return this.FirstOrDefault(field => string.Equals(field.Name, fieldName, StringComparison.Ordinal));
            }
        }

        public bool ContainsFieldName(string fieldName)
        {
            return this[fieldName] != null;
        }

        public bool Remove(string fieldName)
        {
            FieldBase field = this[fieldName];
            return field != null && Remove(field);
        }
    }
}
