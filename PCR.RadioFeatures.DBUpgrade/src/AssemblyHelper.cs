/*
 * Returns the assembly that holds this code, through an instance call.
 */
using System.Reflection;

namespace PCR.RadioFeatures.DBUpgrade
{
    public class AssemblyHelper
    {
        public Assembly GetAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
    }
}
