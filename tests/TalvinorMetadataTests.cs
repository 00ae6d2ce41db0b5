using System.Reflection;
using TALVINOR.Metadata;
using Xunit;

namespace Tests
{
    public class TalvinorMetadataTests
    {
        // The constraint map (015) takes the family's constraint classes from the assemblies its
        // repository manager loads: PCR.RadioFeatures.Constraints.dll, from beside the metadata
        // assembly, once.
        [Fact]
        public void TheRepositoryManagerLoadsTheConstraintAssemblyBesideItOnce()
        {
            var repository = new PCRRepositoryManager(null);

            var constraints = repository.GetConstraintAssemblies();

            Assembly constraintAssembly = Assert.Single(constraints);
            Assert.Equal("PCR.RadioFeatures.Constraints", constraintAssembly.GetName().Name);
            Assert.Same(constraints, repository.GetConstraintAssemblies());
        }
    }
}
