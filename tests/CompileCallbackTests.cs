/*
 * Checks that the compile callback map picks a record set resolver by product family and codeplug
 * version. The map is built by scanning this test assembly for methods marked with the resolver
 * attribute.
 */
using System.Collections.Generic;
using System.Reflection;
using BL.Compile.Interface;
using BL.Compile.Service.Callback;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Record set resolvers as a family's compile logic writes them, one per codeplug version
    /// range, and a list entry resolver of the same block.
    /// </summary>
    [BLRecsetResolver(ProductFamily.PCR)]
    public static class TestZoneResolvers
    {
        /// <summary>
        /// The range 07.07.00-09.00.99 covers 08.00.00, the older version the test looks up.
        /// </summary>
        [BLRecsetResolver("TEST_ZONE", true, ProductFamily.PCR, "07.07.00-09.00.99")]
        public static List<BLRecordDescriptor> FindZone_Old(ICPRecord cpRec, IBLDocument blDoc) => new List<BLRecordDescriptor>();

        /// <summary>
        /// Only a start version is given; 09.05.00 resolves to this method, so the entry covers
        /// versions above 09.01.00.
        /// </summary>
        [BLRecsetResolver("TEST_ZONE", true, ProductFamily.PCR, "09.01.00")]
        public static List<BLRecordDescriptor> FindZone_New(ICPRecord cpRec, IBLDocument blDoc) => new List<BLRecordDescriptor>();

        /// <summary>
        /// The false flag and the list entry parameter mark a list entry resolver under the same
        /// TEST_ZONE key; the lookups below still return the record resolvers.
        /// </summary>
        [BLRecsetResolver("TEST_ZONE", false, ProductFamily.PCR, "")]
        public static List<BLRecordDescriptor> FindZoneEntry(ICPListEntry cpListEntry, IBLDocument blDoc) => new List<BLRecordDescriptor>();
    }

    public class CompileCallbackTests
    {
        [Fact]
        public void RecordResolverIsFoundByAttributeForTheCodeplugVersion()
        {
            var callback = new CPRecordResolverCallback();
            // The map is built only from the assemblies passed in, here just this test assembly.
            callback.GenerateCallbackMap(new List<Assembly> { typeof(TestZoneResolvers).Assembly });

            var newer = callback.GetCallbackMapByProVer(new CallbackIdentifier { ProductFamily = ProductFamily.PCR, CPVersion = "09.05.00" });
            var older = callback.GetCallbackMapByProVer(new CallbackIdentifier { ProductFamily = ProductFamily.PCR, CPVersion = "08.00.00" });

            Assert.Equal(nameof(TestZoneResolvers.FindZone_New), newer["TEST_ZONE"].Method.Name);
            Assert.Equal(nameof(TestZoneResolvers.FindZone_Old), older["TEST_ZONE"].Method.Name);
        }
    }
}
