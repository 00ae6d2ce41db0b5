/*
 * Builds business-logic documents in tests from in-memory objects instead of packaged metadata.
 * StructureRepositoryManager serves the objects a test puts in its dictionary as resources, and
 * PlainModelTiering accepts every record and field unchanged. The first test must register the
 * repository, the Autofac container, the tiering assembly and the document factory before
 * BLLoaderUtility creates a document; the loader then joins the stored Channels records to the
 * Channels structure. The second test uses a factory whose constant managers are TestLovs and asks
 * for one list under two releases in turn.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using BL.Constructor.Attribute;
using BL.Constructor.Interface;
using BL.Constructor.Interface.DataContract;
using BL.Constructor.ModelTiering;
using BL.Constructor.Service;
using BL.Core;
using BL.Core.Interface;
using BL.Core.Service;
using BL.RFHooks;
using BL.RFHooksInterfaces;
using BL.Utility;
using DependencyInjectionMainContainer;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;
using Record = Pritatro.CommonCPS.Server.EntityModel.Record;

namespace Tests
{
    /// <summary>
    /// A metadata repository whose resources are the objects a test gives, listed in the manifest
    /// of the kind their name holds (".Config.", ".Instance.").
    /// </summary>
    public class StructureRepositoryManager : RepositoryManager
    {
        /// <summary>
        /// Resources by full name; the same names decide both the lookup and which manifest lists
        /// them.
        /// </summary>
        private readonly Dictionary<string, object> resources;

        public StructureRepositoryManager(Dictionary<string, object> resources) : base(null)
        {
            this.resources = resources;
        }

        /// <summary>
        /// No resource is served as a stream; this repository hands out objects only through
        /// GetResourceData.
        /// </summary>
        public override StreamReader GetResourceStream(string resourceName) => null;
        /// <summary>
        /// The object comes back only when the name is non-null, is present and holds a T;
        /// otherwise default(T), so asking for a DBNode under a name holding a string gives null.
        /// </summary>
        public override T GetResourceData<T>(string resourceName) =>
            resourceName != null && resources.TryGetValue(resourceName, out object data) && data is T typed ? typed : default(T);
        /// <summary>
        /// A name is listed when it contains the kind between dots, so the kind printing as Config
        /// lists "Test.Config.Configs.xml" and the one printing as Instance lists
        /// "Test.Instance.Channels.xml".
        /// </summary>
        public override List<string> GetManifest(MetaDataType metadataType) =>
            resources.Keys.Where(name => name.Contains("." + metadataType + ".")).ToList();
        public override string RetrieveFeatureMapResPrefix() => string.Empty;
        /// <summary>
        /// Resources are matched by whole name, so these prefixes find data only if a test adds
        /// names built from them.
        /// </summary>
        public override string RetrieveAttributeResPrefix() => "Test.Attributes.";
        public override string RetrieveModelTieringResPrefix() => "Test.ModelTiering.";
        public override string RetrieveDBFileFolder() => string.Empty;
        public override string RetrieveDataModelSettingsResPrefix() => "Test.Settings.";
        public override string DBUpgradeSetsPath => string.Empty;
    }

    /// <summary>
    /// A family's model tiering that tiers nothing (the tests assembly stands in for the family's
    /// model tiering special assembly).
    /// </summary>
    public class PlainModelTiering : IModelTiering
    {
        /// <summary>
        /// The arguments are ignored; nothing is kept, so every call below works alike for any
        /// document.
        /// </summary>
        public PlainModelTiering(IBLDocument doc, MVOEntry mvo, ActionTypes actionType) { }
        public void ProcessRecordset(IRecSet blRecset) { }
        public void ProcessField(IField blField) { }
        public void ProcessSpecailRecordset(IRecSet blRecset) { }
        public void RemoveNodeFromStructureForPacking(IBLDocument doc) { }
        public void SetPossibleFPSDefaultValue(IField blField) { }
        public List<string> GetPCIFields() => new List<string>();
        public List<KeyValuePair<string, bool>> GetPCIBitsToBeSet(string strHostVersion) => null;
        public List<KeyValuePair<string, bool>> GetPCIBitsForDepotCPCreation(string strHostVersion) => null;
        public List<string> GetPCIFirewareVersions() => null;
        public Dictionary<string, MTFData> GetMTFData(Dictionary<string, string> fieldsName) => null;
        /// <summary>
        /// Both validations report valid with no alert, so no model number or flash code is
        /// refused.
        /// </summary>
        public (bool isValid, string resultAlert) ValidateModelNumberAndFlashcode() => (true, null);
        public (bool isValid, string resultAlert) ValidateFlashcode(List<string> hOptions) => (true, null);
        public Dictionary<string, int> GetRecsetNumber(List<string> recsetName) => null;
        public VirtualCPRecsetTieringData GetVirtualCPRecsetTieringData(string recsetName) => null;
        public VirtualCPFieldTieringData GetVirtualCPFieldTieringData(string fieldName) => null;
    }

    /// <summary>
    /// The tests replace process-wide singletons, so they share an xUnit collection, whose tests
    /// never run in parallel with one another.
    /// </summary>
    [Xunit.Collection("BL process-wide registries")]
    public class BLConstructorTests
    {
        private const PACType Pac = PACType.CCS;

        /// <summary>
        /// A set of channels at the top of a set document: its structure holds a record with only
        /// the fields every set has.
        /// </summary>
        private static DBNode ChannelsStructure() => new DBNode("Channels")
        {
            Nature = NatureType.Nature00.ToString(),
            IsVisible = true,
            RelationshipType = RelationShipType.DEPTH_ONE_ONEWAY,
            ChildNodesList = { new Record() },
        };

        [Fact]
        public void ASetDocumentIsBuiltFromTheSetsStructureWithTheStoredRecords()
        {
            var repository = new StructureRepositoryManager(new Dictionary<string, object>
            {
                ["Test.Config.Configs.xml"] = new DBNode("Configs") { Nature = NatureType.Nature00.ToString(), ChildNodesList = { new Record() } },
                ["Test.Instance.Channels.xml"] = ChannelsStructure(),
            });
            // The same repository is registered for the PAC and as the common one, so both lookups
            // see the two resources.
            RFHandlerFactory.Instance().Register(Pac, repository, null);
            RFHandlerFactory.Instance().RegisterCommon(repository, null);
            var container = new ContainerBuilder();
            container.RegisterInstance(RFHandlerFactory.Instance()).As<IRFHandlerFactory>();
            // A static container: this replaces it for every later test in the process.
            MainDependencyInjectionContainer.Container = container.Build();
            // The tests assembly is given as the special assembly, where PlainModelTiering is
            // found.
            ModelTieringUtility.RegisterSpecialAssembly(Pac, typeof(PlainModelTiering).Assembly);
            // An existing factory from an earlier test is kept; one is made only when none is set.
            DocumentFactorySingleTon.Factory = DocumentFactorySingleTon.Factory ?? new DocumentFactory();

            // The stored node carries only record data (UUIDs and comments); the record's fields
            // come from the Channels structure.
            var stored = new DBNode("Channels")
            {
                ChildNodesList =
                {
                    new Record { UUID = "6f1c1e2a-0000-4000-8000-000000000001", Comments = "Repeater" },
                    new Record { UUID = "6f1c1e2a-0000-4000-8000-000000000002", Comments = "Simplex" },
                },
            };
            IBLDocument doc = new BLLoaderUtility(Pac).CreateDocument(stored, DocMode.Read, ProductFamily.PCR, null);

            IRecSet channels = doc.Root.GetRecSetOfTopLevel("Channels");
            Assert.Equal("Channels", doc.DocumentName);
            // Records keep the stored order: UUID ending 1 first, then 2.
            Assert.Equal(stored.ChildNodesList.Cast<Record>().Select(r => r.UUID), channels.Select(r => r.UUID));
            // Each record's Comments field is read by name and cast to IStrField.
            Assert.Equal(new[] { "Repeater", "Simplex" }, channels.Select(r => ((IStrField)r["Comments"]).Value));
        }

        /// <summary>
        /// No repositories; both the PAC and the common constant manager are TestLovs.
        /// </summary>
        private class LovFactory : IRFHandlerFactory
        {
            public RepositoryManager GetRepositoryManager(PACType pacType) => null;
            public RepositoryManager GetCommonRepositoryManager() => null;
            public ConstManager GetConstManager(PACType pacType) => new TestLovs();
            public ConstManager GetCommonConstManager() => new TestLovs();
        }

        /// <summary>
        /// A list's choices are filtered for the release each caller supports, also once the
        /// product line's lists were cached for another release.
        /// </summary>
        [Fact]
        public void ListChoicesFollowTheCallersRelease()
        {
            // R2.6.0 is asked first, so its filtered list is the one cached; one choice comes
            // back.
            Assert.Single(ChoiceMapHelper<int>.GetInstance("R2.6.0", new LovFactory()).GetValueChoiceMap(PACType.Wave, "TEST_SQUELCH_Lov"));
            // The same list for R2.7.0 then gives 2 choices, so the earlier release's cached list
            // isn't reused.
            Assert.Equal(2, ChoiceMapHelper<int>.GetInstance("R2.7.0", new LovFactory()).GetValueChoiceMap(PACType.Wave, "TEST_SQUELCH_Lov").Count);
        }
    }
}
