/*
 * Supplies assemblies for the Converged variant through IAssembliesHelperFactory, pairing the same
 * three ASTRO radio-feature assemblies under the same keys with a Converged-specific model-tiering
 * special assembly.
 */
using System.Collections.Generic;
using System.Reflection;

namespace BL.RFHooks.AssembliesHelperFactory
{
    public class AssembliesHelperForConverged : IAssembliesHelperFactory
    {
        public Dictionary<string, List<Assembly>> GetAssembliesLDictionaryForRepositoryManager()
        {
            return new Dictionary<string, List<Assembly>>
            {
                { "ConstraintAssemblies", new List<Assembly> { new ASTRO.RadioFeatures.Constraints.AssemblyHelper().GetAssembly() } },
                { "CompileLogicAssemblies", new List<Assembly> { new ASTRO.RadioFeatures.CompileLogic.AssemblyHelper().GetAssembly() } },
                { "DBUpgradeResolverAssemlies", new List<Assembly> { new ASTRO.RadioFeatures.DBUpgrade.AssemblyHelper().GetAssembly() } }
            };
        }

        public Assembly GetModelTieringSpecialAssembly()
        {
            // Only this assembly differs from what the ASTRO helper returns; the
            // repository-manager map is identical.
            return new Converged.ModelTiering.Special.AssemblyHelper().GetAssembly();
        }
    }
}
