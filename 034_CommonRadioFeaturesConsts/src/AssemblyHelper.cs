/*
 * Returns the assembly that contains this code, for use in reflection.
 */
using System.Reflection;

namespace Common.RadioFeatures.Consts
{
    public class AssemblyHelper
    {
        public Assembly GetAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
    }
}
