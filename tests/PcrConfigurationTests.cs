using System.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RMCBLL;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The PCR configuration jobs as the client's configuration service runs them through
    /// RMCBLLFactory, over the metadata that ships in 111 and 033.
    /// </summary>
    [Collection(nameof(PcrConfigurationTests))]
    public class PcrConfigurationTests
    {
        /// <summary>
        /// Other tests put their own container in place: each test here starts from the kernel the
        /// client's entry builds, then starts the business logic as the configuration service does.
        /// </summary>
        public PcrConfigurationTests()
        {
            DI.KernelImplementationRegistrator.KernelImplementationRegistrator.InitKernel(PACType.RM);
            RMCBLLFactory.SetCpsMode(true);
            RMCBLLFactory.Get_EditorOperations_SingleInstance().InitBLLCache(PACType.PCR);
        }

        /// <summary>
        /// The cache builds for the PCR line (the constructor's InitBLLCache builds a default
        /// structure for each of its families); a structure built from it holds the settings set
        /// and the virtual option set with its CFS option as a list and its FD option as a flag.
        /// </summary>
        [Fact]
        public void TheCacheBuildsForThePcrLine()
        {
            var doc = RMCBLLFactory.Get_EditorOperations_SingleInstance().CreateDefaultConfigurationStructure(ProductFamily.MOTOTRBO, null);

            Assert.NotNull(doc.Root.GetRecSetOfTopLevel("GeneralSettings"));
            var options = (IRecSetInternal)doc.Root.GetRecSetOfTopLevel("VirtualRadioOptions");
            Assert.IsAssignableFrom<IListField>(options.DefRecord.GetField("CFS_WORK_ALONE_LONE_WORKER"));
            Assert.IsAssignableFrom<IBoolField>(options.DefRecord.GetField("OPTIONS_FD_PRVCPB"));
        }

        /// <summary>
        /// The supported version, the models of each product identifier and each model's options
        /// come from the shipped model tiering: both models have GPS, only the portable Lone Worker.
        /// </summary>
        [Fact]
        public void VersionsModelsAndTheirOptionsComeFromTheModelTiering()
        {
            var ops = RMCBLLFactory.Get_FeatureOperations_SingleInstance();

            BLVersion version = Assert.Single(ops.GetSupportedVersions(ProductFamily.PCR));
            Assert.Equal("01.00.00", version.ToString());
            Assert.Equal(new[] { "PCRP01" }, ops.GetModelNumberList(ProductFamily.PCR, version, "PORTABLE", RegionName.NA));
            Assert.Equal(new[] { "PCRM01" }, ops.GetModelNumberList(ProductFamily.PCR, version, "MOBILE", RegionName.NA));
            Assert.Equal(new[] { "CFS_SP_GPS", "CFS_WORK_ALONE_LONE_WORKER" }, Options(ops, version, "PCRP01"));
            Assert.Equal(new[] { "CFS_SP_GPS" }, Options(ops, version, "PCRM01"));
        }

        private static string[] Options(RMCBLL.Interfaces.IFeatureOperations ops, BLVersion version, string model)
        {
            return ops.GetAvailableOptionsCollection(ProductFamily.PCR, version, model, RegionName.NA, null)
                .OptionsList.Select(o => o.OptionTag).OrderBy(t => t).ToArray();
        }
    }
}
