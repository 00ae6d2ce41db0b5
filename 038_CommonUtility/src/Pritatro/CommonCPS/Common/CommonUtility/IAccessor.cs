using System;
using System.Collections.Generic;
using System.Reflection;

namespace Pritatro.CommonCPS.Common.CommonUtility
{
    /// <summary>
    /// Sets a property of an object by the property's name.
    /// </summary>
    public interface IAccessor
    {
        void SetValue(object target, string propertyName, object value);
    }

    /// <summary>
    /// Accessor for the public instance properties of T, found once when it is built. A name that
    /// T has no writable property for is ignored; a value is converted to the property's type when
    /// it is not already of it (an enum from its name or number, a Guid from its text).
    /// </summary>
    public sealed class DynamicAccessor<T> : IAccessor
    {
        private readonly Dictionary<string, PropertyInfo> properties = new Dictionary<string, PropertyInfo>();

        public DynamicAccessor()
        {
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    properties[property.Name] = property;
                }
            }
        }

        public void SetValue(object target, string propertyName, object value)
        {
            PropertyInfo property;
            if (propertyName == null || !properties.TryGetValue(propertyName, out property))
            {
                return;
            }

            property.SetValue(target, ConvertTo(value, property.PropertyType));
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }

            Type targetType = Nullable.GetUnderlyingType(type) ?? type;
            if (targetType.IsEnum)
            {
                return value is string text ? Enum.Parse(targetType, text) : Enum.ToObject(targetType, value);
            }
            if (targetType == typeof(Guid))
            {
                return Guid.Parse(value.ToString());
            }
            return Convert.ChangeType(value, targetType, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
