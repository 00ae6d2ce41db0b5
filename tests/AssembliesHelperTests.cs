/*
 * Checks that the converged family's assembly helper gives the repository manager the ASTRO
 * feature assemblies for constraints, compile logic and database upgrade, while its model-tiering
 * special assembly comes from the converged family's own assembly.
 */
using BL.RFHooks.AssembliesHelperFactory;
using Xunit;

namespace Tests
{
    public class AssembliesHelperTests
    {
        [Fact]
        public void ConvergedFamilyUsesAstroFeatureAssembliesAndItsOwnModelTiering()
        {
            IAssembliesHelperFactory factory = new AssembliesHelperForConverged();

            // Each key maps to a list of assemblies, and only the first entry of each list is
            // checked.
            var assemblies = factory.GetAssembliesLDictionaryForRepositoryManager();

            Assert.Equal("ASTRO.RadioFeatures.Constraints", assemblies["ConstraintAssemblies"][0].GetName().Name);
            Assert.Equal("ASTRO.RadioFeatures.CompileLogic", assemblies["CompileLogicAssemblies"][0].GetName().Name);
            Assert.Equal(typeof(ASTRO.RadioFeatures.DBUpgrade.AssemblyHelper).Assembly, assemblies["DBUpgradeResolverAssemlies"][0]);
            Assert.Equal(typeof(Converged.ModelTiering.Special.AssemblyHelper).Assembly, factory.GetModelTieringSpecialAssembly());
        }
    }
}
