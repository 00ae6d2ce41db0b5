/*
 * Builds the constraint map from a constraint class in this test assembly. It checks how host node
 * attributes, refer sets and version attributes turn into per-field constraint methods, and how a
 * business document field gets them attached. The map manager is a shared singleton, so each test
 * points it at TestRFHandlerFactory before use, which makes the map from TestZone_Internal alone.
 * AttachDepUtility, given a current release, keeps only the newest constraint release not above
 * it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BL.Core.ConstraintsBuilder;
using BL.Core.Interface;
using BL.RFHooks.AssembliesHelperFactory;
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A constraint class as the radio features write them.
    /// </summary>
    [ConstraintSettingClass("TestZone", ConstraintLevel.Internal)]
    public static class TestZone_Internal
    {
        /// <summary>
        /// The positional form names the constraint kind Editable and the field ZoneName; the
        /// ReferSet attribute makes the mapped method list TestChannels as a dependent set.
        /// </summary>
        [HostNode("Editable", "ZoneName")]
        [ReferSet("TestChannels")]
        [ProductCPVersion(ProductFamily.PCR, Version = "15.00-")]
        public static bool ConZoneNameEditable(INode self)
        {
            return true;
        }

        /// <summary>
        /// The named form, with category Field and field id ZoneAlias, is mapped the same way as
        /// the positional one: Visible on ZoneAlias.
        /// </summary>
        [HostNode(FieldName = "Visible", CategoryName = "Field", FieldId = "ZoneAlias")]
        public static bool ConZoneAliasVisible(INode self)
        {
            return true;
        }
    }

    /// <summary>
    /// A repository whose constraint assemblies come from the dictionary it is made with.
    /// </summary>
    public class TestRepositoryManager : RepositoryManager
    {
        /// <summary>
        /// Only the assemblies dictionary matters here; every resource, manifest and prefix
        /// override gives null, an empty list or a default.
        /// </summary>
        public TestRepositoryManager(Dictionary<string, List<Assembly>> assemblies) : base(assemblies) { }
        public override StreamReader GetResourceStream(string resourceName) => null;
        public override T GetResourceData<T>(string resourceName) => default(T);
        public override List<string> GetManifest(MetaDataType metadataType) => new List<string>();
        public override string RetrieveFeatureMapResPrefix() => null;
        public override string RetrieveAttributeResPrefix() => null;
        public override string RetrieveModelTieringResPrefix() => null;
        public override string RetrieveDBFileFolder() => null;
        public override string RetrieveDataModelSettingsResPrefix() => null;
        public override string DBUpgradeSetsPath => null;
    }

    public class TestRFHandlerFactory : IRFHandlerFactory
    {
        /// <summary>
        /// The repository maps the ConstraintAssemblies key to this assembly, so the map sees
        /// TestZone_Internal.
        /// </summary>
        private readonly RepositoryManager repository = new TestRepositoryManager(new Dictionary<string, List<Assembly>>
        {
            { "ConstraintAssemblies", new List<Assembly> { typeof(TestZone_Internal).Assembly } }
        });

        /// <summary>
        /// Every PAC type gets the same repository, and the common managers are null.
        /// </summary>
        public RepositoryManager GetRepositoryManager(PACType pacType) => repository;
        public RepositoryManager GetCommonRepositoryManager() => null;
        public ConstManager GetConstManager(PACType pacType) => null;
        public ConstManager GetCommonConstManager() => null;
    }

    public class ConstraintMapTests
    {
        private static IConstraintMap TestMap()
        {
            // ConstraintMapManager.Instance is shared by all tests, so its factory is set again
            // before each map is taken.
            ConstraintMapManager.Instance.RFHandlerFactory = new TestRFHandlerFactory();
            return ConstraintMapManager.Instance.CurConstraingMap(PACType.Special);
        }

        [Fact]
        public void AConstraintClassIsMappedToTheFieldItsHostNodeNames()
        {
            // The lookup is by set name, taken from the class attribute, and by field name.
            var constraints = TestMap().RetreiveFieldConstraintMethods("TestZone", "ZoneName");

            var editable = Assert.Single(constraints);
            Assert.Equal("Editable", editable.Key);
            Assert.Equal(nameof(TestZone_Internal.ConZoneNameEditable), editable.Value.MethodInfo.Name);
            Assert.Equal(new[] { "TestChannels" }, editable.Value.LstDepSets);
            // The map reports IntraTopSet for this method although its class is marked Internal,
            // and the test pins that level.
            Assert.Equal(ConstraintLevel.IntraTopSet, editable.Value.ConstraintLevel);
            Assert.Equal(ProductFamily.PCR, Assert.Single(editable.Value.LstProductCPVersion).Product);
            // A field that no host node names gives null, not an empty list.
            Assert.Null(TestMap().RetreiveFieldConstraintMethods("TestZone", "Record"));
        }

        [Fact]
        public void AHostNodeWrittenWithCategoryAndFieldIdIsMappedToThatField()
        {
            var visible = Assert.Single(TestMap().RetreiveFieldConstraintMethods("TestZone", "ZoneAlias"));

            Assert.Equal("Visible", visible.Key);
        }

        [Fact]
        public void RepositoryTakesTheConstraintAssembliesTheFamilyHelperGives()
        {
            // The family helper's dictionary holds one constraint assembly, whose name is
            // asserted.
            var repository = new TestRepositoryManager(new AssembliesHelperForTeltera().GetAssembliesLDictionaryForRepositoryManager());

            Assert.Equal("TELTERA.RadioFeatures.Constraints", Assert.Single(repository.GetConstraintAssemblies()).GetName().Name);
        }

        [Fact]
        public void OnlyTheLatestReleaseNotAboveTheCurrentOneIsKept()
        {
            var method = typeof(TestZone_Internal).GetMethod(nameof(TestZone_Internal.ConZoneNameEditable));
            // These are three copies of the same constraint, one per release, all under the key
            // Editable.
            var constraints = new[] { "R2.6.0", "R2.7.0", "R2.8.0" }.Select(release =>
            {
                var info = new ConsMethodInfo(ConstraintLevel.Internal, null, null, method, "TestZone_Internal", "TestZone");
                info.AddReleaseVersionSection(new ReleaseVersionSection(release));
                return new KeyValuePair<string, ConsMethodInfo>("Editable", info);
            }).ToList();

            // With R2.7.0 current, R2.8.0 is above it and dropped, and R2.6.0 is older than
            // R2.7.0, so only R2.7.0 remains.
            var kept = new AttachDepUtility(PACType.Special, "R2.7.0").FilterCurrentReleaseVersionCons(constraints);

            Assert.Equal("R2.7.0", Assert.Single(kept).Value.LstReleaseVersion.ReleaseVersion);
        }

        [Fact]
        public void ReleaseVersionsAreComparedByTheirNumbers()
        {
            var method = typeof(TestZone_Internal).GetMethod(nameof(TestZone_Internal.ConZoneNameEditable));
            var constraints = new[] { "R2.7.0", "R9.0.0", "R11.0.0" }.Select(release =>
            {
                var info = new ConsMethodInfo(ConstraintLevel.Internal, null, null, method, "TestZone_Internal", "TestZone");
                info.AddReleaseVersionSection(new ReleaseVersionSection(release));
                return new KeyValuePair<string, ConsMethodInfo>("Editable", info);
            }).ToList();

            // Compared as numbers, 9 < 10 < 11, so R9.0.0 is the newest release not above R10.0.0.
            // Compared as plain text, all three would sort above R10.0.0 and none would be kept.
            var kept = new AttachDepUtility(PACType.Special, "R10.0.0").FilterCurrentReleaseVersionCons(constraints);

            Assert.Equal("R9.0.0", Assert.Single(kept).Value.LstReleaseVersion.ReleaseVersion);
        }
    }

    public class AttachDepUtilityTests
    {
        [Fact]
        public void AttachingAFieldGivesItTheConstraintsOfItsHostNode()
        {
            ConstraintMapManager.Instance.RFHandlerFactory = new TestRFHandlerFactory();
            // A real document gives the fields a set and a document version for the constraints to
            // be matched against.
            var factory = new BL.Core.DocumentFactory();
            IBLDocument doc = factory.CreateBLDocument(DocMode.Configuration, ProductFamily.PCR);
            factory.BeginConstructDocument(doc);
            // The set is named TestZone, the name the constraint class is registered under, and
            // the fields are added to its default record.
            var set = new BL.Core.BLRecSet("TestZone", 0, 16);
            ((BL.Core.BLDocument)doc).RootNode.AddChild(set);
            var alias = new BL.Core.BLBoolField { Name = "ZoneAlias" };
            var name = new BL.Core.BLBoolField { Name = "ZoneName" };
            ((BL.Core.BLRecord)set.DefRecord).AddChild(alias);
            ((BL.Core.BLRecord)set.DefRecord).AddChild(name);

            // AttachField reads the map through the factory set at the start of this test.
            new AttachDepUtility(PACType.Special).AttachField(alias);
            new AttachDepUtility(PACType.Special).AttachField(name);

            // ZoneAlias's constraint carries no version attribute and ends up in ConVisible.
            Assert.Equal(nameof(TestZone_Internal.ConZoneAliasVisible), Assert.Single(alias.ConVisible).MethodInfo.Name);
            // ZoneName's constraint is attached, but it is for codeplugs from 15.00 on, not this
            // document's version.
            Assert.Single(name.ConsData);
            Assert.Empty(name.ConEditable);
        }
    }
}
