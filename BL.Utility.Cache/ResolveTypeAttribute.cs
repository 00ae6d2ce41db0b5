using System;

namespace BL.Utility.Cache
{
    /// <summary>
    /// How an instance is kept for the methods marked with <see cref="ResolveTypeAttribute"/>.
    /// </summary>
    public enum ResolveTypeOptions
    {
        PerScopeInstance,
    }

    /// <summary>
    /// Marks a method of a replaceable comparison or utility with the lifetime of the instance
    /// that serves it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ResolveTypeAttribute : Attribute
    {
        public ResolveTypeAttribute(ResolveTypeOptions options)
        {
            Options = options;
        }

        public ResolveTypeOptions Options { get; }
    }
}
