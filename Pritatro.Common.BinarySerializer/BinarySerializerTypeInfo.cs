namespace Pritatro.Common.BinarySerializer
{
    /// <summary>
    /// One type (or, with a trailing ".*", every type under a namespace) that may be built when
    /// binary data is deserialized, and the assembly the data must name for it. A null or empty
    /// assembly name stands for the core library (mscorlib).
    /// </summary>
    public class BinarySerializerTypeInfo
    {
        public BinarySerializerTypeInfo(string typeName, string assemblyName)
        {
            TypeName = typeName;
            AssemblyName = assemblyName;
        }

        public string TypeName { get; }

        public string AssemblyName { get; }

        internal bool Matches(string typeName, string assemblySimpleName)
        {
            string expectedAssembly = string.IsNullOrEmpty(AssemblyName) ? "mscorlib" : AssemblyName;
            if (!string.Equals(expectedAssembly, assemblySimpleName, System.StringComparison.Ordinal))
            {
                return false;
            }
            return TypeName.EndsWith(".*", System.StringComparison.Ordinal)
                ? typeName.StartsWith(TypeName.Substring(0, TypeName.Length - 1), System.StringComparison.Ordinal)
                : string.Equals(TypeName, typeName, System.StringComparison.Ordinal);
        }
    }
}
