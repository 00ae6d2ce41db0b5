/*
 * Supplies ASTRO assemblies through IAssembliesHelperFactory: three named single-assembly lists
 * for the repository manager and one model-tiering special assembly, each obtained by creating an
 * AssemblyHelper and calling GetAssembly.
 */
using System.Collections.Generic;
using System.Reflection;

namespace BL.RFHooks.AssembliesHelperFactory
{
    public class AssembliesHelperForAstro: IAssembliesHelperFactory
    {
        public Dictionary<string, List<Assembly>> GetAssembliesLDictionaryForRepositoryManager()
        {
            // Built fresh on each call; the default comparer matches keys by exact, case-sensitive
            // spelling.
            return new Dictionary<string, List<Assembly>>
            {
                { "ConstraintAssemblies", new List<Assembly> { new ASTRO.RadioFeatures.Constraints.AssemblyHelper().GetAssembly() } },
                { "CompileLogicAssemblies", new List<Assembly> { new ASTRO.RadioFeatures.CompileLogic.AssemblyHelper().GetAssembly() } },
                { "DBUpgradeResolverAssemlies", new List<Assembly> { new ASTRO.RadioFeatures.DBUpgrade.AssemblyHelper().GetAssembly() } }
            };
        }

        public Assembly GetModelTieringSpecialAssembly()
        {
            return new ASTRO.ModelTiering.Special.AssemblyHelper().GetAssembly();
        }
    }
}
