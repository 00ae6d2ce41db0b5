using System.Reflection;

namespace TALVINOR.RadioFeatures.CompileLogic
{
    /// <summary>
    /// Helper class to provide a class exposed in this assembly. DI cannot load this class from
    /// an assembly if it doesn't find at least one class exposed.
    /// </summary>
    public class AssemblyHelper
    {
        /// <summary>
        /// Call through an instance of this type so the DI container gets the assembly that holds
        /// the compile logic.
        /// </summary>
        public Assembly GetAssembly()
        {
            // Returns the assembly containing this method, not the caller's assembly.
            return Assembly.GetExecutingAssembly();
        }
    }
}
