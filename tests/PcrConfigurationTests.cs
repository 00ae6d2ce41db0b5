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
        public PcrConfigurationTests()
        {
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
            Assert.IsAssignableFrom<IListField>(options.DefRecord.GetField("CFS_WIFI"));
            Assert.IsAssignableFrom<IBoolField>(options.DefRecord.GetField("OPTIONS_FD_PRVCPB"));
        }
    }
}
