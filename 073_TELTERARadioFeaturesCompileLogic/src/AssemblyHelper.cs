/*
 * Returns the assembly that contains this code, through Assembly.GetExecutingAssembly.
 */
namespace TELTERA.RadioFeatures.CompileLogic {
    using System.Reflection;

    public class AssemblyHelper {

        public Assembly GetAssembly() {
            return Assembly.GetExecutingAssembly();
        }
    }
}
