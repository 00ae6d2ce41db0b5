/*
 * Supplies TELTERA assemblies through IAssembliesHelperFactory: a fresh repository-manager map of
 * three single-assembly lists and one model-tiering special assembly, each fetched by constructing
 * the matching AssemblyHelper and calling GetAssembly.
 */
using System.Collections.Generic;
using System.Reflection;

namespace BL.RFHooks.AssembliesHelperFactory
{
    /// <summary>
    /// Every assembly here comes from the TELTERA family. Nothing is shared with ASTRO.
    /// </summary>
    public class AssembliesHelperForTeltera: IAssembliesHelperFactory
    {
        public Dictionary<string, List<Assembly>> GetAssembliesLDictionaryForRepositoryManager()
        {
            // Keys match the other helpers' keys word for word, so a consumer can look up the same
            // names whichever helper it was given.
            return new Dictionary<string, List<Assembly>>
            {
                { "ConstraintAssemblies", new List<Assembly> { new TELTERA.RadioFeatures.Constraints.AssemblyHelper().GetAssembly() } },
                { "CompileLogicAssemblies", new List<Assembly> { new TELTERA.RadioFeatures.CompileLogic.AssemblyHelper().GetAssembly() } },
                { "DBUpgradeResolverAssemlies", new List<Assembly> { new TELTERA.RadioFeatures.DBUpgrade.AssemblyHelper().GetAssembly() } }
            };
        }

        public Assembly GetModelTieringSpecialAssembly()
        {
            return new TELTERA.ModelTiering.Special.AssemblyHelper().GetAssembly();
        }
    }
}
