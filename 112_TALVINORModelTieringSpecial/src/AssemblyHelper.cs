namespace TALVINOR.ModelTiering.Special
{
    using System.Reflection;

    /// <summary>
    /// Hands out the assembly this helper is compiled into, as an instance method rather than a
    /// static call.
    /// </summary>
    public class AssemblyHelper
    {
        /// <summary>
        /// Gets the assembly.
        /// </summary>
        /// <returns>Returns the executing assembly.</returns>
        public Assembly GetAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
    }
}
