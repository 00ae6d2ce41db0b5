using System;

namespace SharedUtility.Attributes
{
    /// <summary>
    /// Names the constraint a shared constraint method implements; several methods (one per
    /// [ProductCPVersion] range) may carry the same ID.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class ConstraintIDAttribute : Attribute
    {
        public ConstraintIDAttribute(string id)
        {
            ID = id;
        }

        public string ID { get; }
    }
}
