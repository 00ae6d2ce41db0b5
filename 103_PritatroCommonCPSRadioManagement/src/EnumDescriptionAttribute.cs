using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    /// <summary>
    /// Gives an enum member a display text read from a resource class: the key is looked up in the
    /// ResourceManager of the given resource type. A missing key shows the key itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EnumDescriptionAttribute : DescriptionAttribute
    {
        private readonly Type resourceType;

        public EnumDescriptionAttribute(string resourceKey, Type resourceType)
            : base(resourceKey)
        {
            this.resourceType = resourceType;
        }

        public override string Description
        {
            get
            {
                var manager = resourceType?.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(null) as ResourceManager;
                return manager?.GetString(DescriptionValue) ?? DescriptionValue;
            }
        }
    }
}
