using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using RFResourceRepository;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The resource texts ship embedded under the names the resource classes ask for: each is its
    /// key's words, with a placeholder for each argument its callers format in.
    /// </summary>
    public class ResourceTextsTests
    {
        [Fact]
        public void TextsAreReadAndFormattedWithTheirCallersArguments()
        {
            Assert.Equal("CPS2 Open Successful", Resources.CPS2_Open_Successful);
            Assert.Equal("CFS 5TONE", RFResources.CFS_5TONE);
            // The PCR systems grid shows a system's pseudo serial number with its radio count.
            Assert.Equal("RMC Views PCRSystem PeudoSerialNumber 3", new PCRSystemInfo { RadioCount = 3 }.SerialNumber);
        }
    }
}
