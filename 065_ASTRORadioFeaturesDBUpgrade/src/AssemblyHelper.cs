/*
 * Exposes, through an instance call, the assembly this helper is compiled into.
 */
using System.Reflection;

namespace ASTRO.RadioFeatures.DBUpgrade
{
    public class AssemblyHelper
    {
        public Assembly GetAssembly()
        {
            // Yields the assembly containing this class, not the caller's.
            return Assembly.GetExecutingAssembly();
        }
    }
}
