using System.Collections.Generic;
using BL.Core.Interface;
using PCR.SpecialFeatures;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RMCBLL;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The PCR special features (PCR.SpecialFeatures) as the licence operations and the language
    /// pack field use them.
    /// </summary>
    public class PcrSpecialFeaturesTests
    {
        /// <summary>
        /// A licence name that the PCR licence table doesn't hold (it holds none in this build)
        /// makes the radio's licences invalid, and no feature request is made for it.
        /// </summary>
        [Fact]
        public void ALicenceThatTheLicenceTableDoesNotHoldIsInvalid()
        {
            RuntimeInfo.OperationMode = OperationMode.Independent;
            var radio = new MatrixRadio { RadioFeatures = new List<RadioFeature>() };
            var licences = new List<RadioSoftwareLicense> { new NameStyleRadioSoftwareLicense { Name = "CFS_SP_GPS" } };

            var requests = RadioFeatureOperationFactory.GetInstance().ApplyRadioWithFeatures(radio, licences, out _, out bool anyInvalid, out _);

            Assert.True(anyInvalid);
            Assert.Empty(requests);
        }

        /// <summary>
        /// The language pack field offers a pack only when the line's language pack rule takes it:
        /// the generic English pack is refused for an ASTRO document and taken for a MOTOTRBO one.
        /// </summary>
        [Fact]
        public void TheLanguagePackRuleOfTheDocumentsLineDecidesWhetherAPackIsOffered()
        {
            DI.KernelImplementationRegistrator.KernelImplementationRegistrator.InitKernel(PACType.RM);
            RMCBLLFactory.SetCpsMode(true);
            RMCBLLFactory.Get_EditorOperations_SingleInstance().InitBLLCache(PACType.PCR);
            IBLDocument doc = RMCBLLFactory.Get_EditorOperations_SingleInstance().CreateDefaultConfigurationStructure(ProductFamily.MOTOTRBO, null);

            Assert.True(PCRSpecialFeatures.Instance.CheckLanguagePackValid("en-us", doc));
            // The structure is the cache's own: its line is put back for the other tests.
            ProductFamily line = doc.ProductLine;
            doc.ProductLine = ProductFamily.ASTRO;
            try
            {
                Assert.False(PCRSpecialFeatures.Instance.CheckLanguagePackValid("en-us", doc));
                Assert.True(PCRSpecialFeatures.Instance.CheckLanguagePackValid("de-de", doc));
            }
            finally
            {
                doc.ProductLine = line;
            }
        }
    }
}
