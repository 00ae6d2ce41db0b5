using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.ModelTiering.Special;
using Xunit;

namespace Tests
{
    public class TalvinorModelTieringTests
    {
        // An SMA option follows the SMA period field (the shipped DerivedOptions.xml of the PCR
        // model tiering): a period in its enabled list turns it on, one in its disabled list off,
        // any other value gives its default status.
        [Fact]
        public void ADerivedOptionFollowsItsMasterFieldValue()
        {
            DI.KernelImplementationRegistrator.KernelImplementationRegistrator.InitKernel(PACType.RM);
            DerivedOptionsAccessor accessor = DerivedOptionsAccessor.Instance;

            Assert.Equal(2, accessor.GetDerivedOptionValue("CFS_SMA_3YEARS", 5));
            Assert.Equal(0, accessor.GetDerivedOptionValue("CFS_SMA_3YEARS", 1));
            Assert.Equal(2, accessor.GetDerivedOptionValue("CFS_SMA_3YEARS", 7));
            Assert.Null(accessor.GetDerivedOptionValue("CFS_OTHER", 5));
        }
    }
}
