/*
 * Reflection helpers: one copies property values between two objects by matching property names,
 * the other reads a member's name out of a lambda expression.
 */
using System;
using System.Reflection;
using System.Linq.Expressions;
namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Utility
{
    public static class PropertyHelper
    {
        public static void copyProperties(object fromObject , object toObject)
        {
            try
            {
                PropertyInfo[] fromFields = fromObject.GetType().GetProperties();
                for (int i = 0; i < fromFields.Length; ++i)
                {
                    PropertyInfo fromPropertyInfo = fromFields[i];
                    // The target property is matched by name only, so a type mismatch makes
                    // SetValue throw; the empty catch then ends the copy silently, and properties
                    // already copied keep their new values.
                    PropertyInfo toPropertyInfo = toObject.GetType().GetProperty(fromPropertyInfo.Name);
                    if (toPropertyInfo != null && toPropertyInfo.GetSetMethod(true) != null)
                    {
                        toPropertyInfo.SetValue(toObject, fromPropertyInfo.GetValue(fromObject, null), null);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        public static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            // For () => item.Name the body is a MemberExpression and "Name" is returned; a body
            // such as a method call throws instead.
            var memberExpr = propertyExpression.Body as MemberExpression;
            if (memberExpr == null)
                throw new ArgumentOutOfRangeException(); 

            return memberExpr.Member.Name;
        }
    }
}
