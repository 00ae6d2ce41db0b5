using Autofac;
using BL.RFHooks;
using BL.RFHooksInterfaces;
using DependencyInjectionMainContainer;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.ModelTiering.Special;
using Xunit;

namespace Tests
{
    public class TalvinorModelTieringTests
    {
        // An SMA option follows the SMA period field (Resources/ModelTiering/DerivedOptions.xml):
        // a period in its enabled list turns it on, one in its disabled list off, any other value
        // gives its default status.
        [Fact]
        public void ADerivedOptionFollowsItsMasterFieldValue()
        {
            RFHandlerFactory.Instance().Register(PACType.ModelTiering, new MtfRepositoryManager(), null);
            var container = new ContainerBuilder();
            container.RegisterInstance(RFHandlerFactory.Instance()).As<IRFHandlerFactory>();
            MainDependencyInjectionContainer.Container = container.Build();

            DerivedOptionsAccessor accessor = DerivedOptionsAccessor.Instance;

            Assert.Equal(2, accessor.GetDerivedOptionValue("CFS_SMA_3YEARS", 5));
            Assert.Equal(0, accessor.GetDerivedOptionValue("CFS_SMA_3YEARS", 1));
            Assert.Equal(2, accessor.GetDerivedOptionValue("CFS_SMA_3YEARS", 7));
            Assert.Null(accessor.GetDerivedOptionValue("CFS_OTHER", 5));
        }
    }
}
