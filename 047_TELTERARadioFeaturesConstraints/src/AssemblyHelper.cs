/*
 * Returns the assembly that holds these constraint classes, the currently executing one.
 */
using System.Reflection;

namespace TELTERA.RadioFeatures.Constraints
{
    public class AssemblyHelper
    {
        public Assembly GetAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
    }
}
