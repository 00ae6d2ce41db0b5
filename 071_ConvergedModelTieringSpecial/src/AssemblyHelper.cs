/*
 * Returns the assembly containing this code, via GetExecutingAssembly.
 */
using System.Reflection;

namespace Converged.ModelTiering.Special
{
    public class AssemblyHelper
    {
        public Assembly GetAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
    }
}
