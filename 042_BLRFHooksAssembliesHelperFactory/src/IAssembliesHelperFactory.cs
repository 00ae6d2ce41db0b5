using System.Collections.Generic;
using System.Reflection;

namespace BL.RFHooks.AssembliesHelperFactory
{
    /// <summary>
    /// Hands a product family's plug-in assemblies to the repository manager, keyed by role, and
    /// its model-tiering special assembly.
    /// </summary>
    public interface IAssembliesHelperFactory
    {
        Dictionary<string, List<Assembly>> GetAssembliesLDictionaryForRepositoryManager();

        Assembly GetModelTieringSpecialAssembly();
    }
}
