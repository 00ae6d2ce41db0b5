/*
 * Checks utility helpers: field-level PBA differences under a bit mask, removal of Phoenix from
 * product masks, version comparison that ignores a tag, and splitting a product family mask into
 * its families.
 */
using System.Collections.Generic;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace Tests
{
    public class BLUtilityTests
    {
        [Fact]
        public void FieldDifferenceReportsTheValueUnderItsBitMask()
        {
            var diff = new PBAComparePathResult(PathDiffLevel.Field, "1", "/Zone[0]/Name", 4, 5, 3,
                new byte[] { 0xAC }, new byte[] { 0x80 });

            // 0xAC masked with 0x38 leaves 0x28, which is 5 once shifted down three bits; 0x80 has
            // no bit under the mask, so its value is 0.
            Assert.Equal(0x38, diff.Mask);
            Assert.Contains("DefaultCodeplug=[0xAC]\tValue=[5]", diff.Description);
            Assert.Contains("BllGenerated=[0x80]\tValue=[0]", diff.Description);
        }

        [Fact]
        public void PhoenixIsRemovedFromSharedConstraintsOnly()
        {
            var shared = new[] { new ProductCPVersionAttribute(ProductFamily.Phoenix | ProductFamily.APX) };
            PhoenixTempRemove.RemovePhonix(shared);
            Assert.Equal(ProductFamily.APX, shared[0].Product);

            var phoenixOnly = new[] { new ProductCPVersionAttribute(ProductFamily.Phoenix) };
            Assert.True(PhoenixTempRemove.IsConsForPhoenixOnly(phoenixOnly));
            // A constraint for Phoenix alone has no family left once Phoenix is removed, so
            // removal throws for it.
            Assert.Throws<System.InvalidOperationException>(() => PhoenixTempRemove.RemovePhonix(phoenixOnly));
        }

        [Fact]
        public void VersionsCompareByNumberWithoutTheirTag()
        {
            // The leading R is ignored, so 01.10.00 ranks above 01.09.05 and R02.00.00 equals
            // 02.00.00; an empty string sorts below any version.
            Assert.True(GlobalUtility.CompareVersion("R01.10.00", "01.09.05") > 0);
            Assert.Equal(0, GlobalUtility.CompareVersion("R02.00.00", "02.00.00"));
            Assert.True(GlobalUtility.CompareVersion(string.Empty, "00.00.01") < 0);
        }

        [Fact]
        public void ProductFamilyMaskSplitsIntoItsFamilies()
        {
            Assert.Equal(new List<ProductFamily> { ProductFamily.APX, ProductFamily.PCR },
                (ProductFamily.APX | ProductFamily.PCR).ConvertProductFamilyMassToList());
            Assert.Empty(ProductFamily.None.ConvertProductFamilyMassToList());
        }
    }
}
