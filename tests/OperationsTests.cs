/*
 * Tests the business-logic operations layer with an in-memory structure. A repository manager
 * built from named DBNode definitions is registered, for the Studio PAC and as the common
 * repository, in RFHandlerFactory's process-wide instance. An Autofac container exposes that
 * factory. OperationFactory can then open a Channels document, add a record, set a field and
 * export the document back to a DBNode.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using BL.Constructor.ModelTiering;
using BL.Core.Interface;
using BL.Operations;
using BL.Operations.Interface;
using BL.RFHooks;
using BL.RFHooksInterfaces;
using DependencyInjectionMainContainer;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;
using Record = Pritatro.CommonCPS.Server.EntityModel.Record;

namespace Tests
{
    /// <summary>
    /// xUnit runs test classes that share this collection one after another. This keeps the
    /// process-wide registrations here from overlapping with other classes in the same collection.
    /// </summary>
    [Xunit.Collection("BL process-wide registries")]
    public class OperationsTests
    {
        private const PACType Pac = PACType.Studio;

        [Fact]
        public void ARecordAddedToASetThroughOperationsIsExportedWithItsValues()
        {
            // The Channels definition holds one empty Record as the shape of its records and is
            // marked visible with a depth-one one-way relationship. The Configs definition exists
            // alongside it.
            var repository = new StructureRepositoryManager(new Dictionary<string, object>
            {
                ["Test.Config.Configs.xml"] = new DBNode("Configs") { Nature = NatureType.Nature00.ToString(), ChildNodesList = { new Record() } },
                ["Test.Instance.Channels.xml"] = new DBNode("Channels")
                {
                    Nature = NatureType.Nature00.ToString(),
                    IsVisible = true,
                    RelationshipType = RelationShipType.DEPTH_ONE_ONEWAY,
                    ChildNodesList = { new Record() },
                },
            });
            RFHandlerFactory.Instance().Register(Pac, repository, null);
            RFHandlerFactory.Instance().RegisterCommon(repository, null);
            var container = new ContainerBuilder();
            container.RegisterInstance(RFHandlerFactory.Instance()).As<IRFHandlerFactory>();
            // Replaces the static container, so every later resolve of IRFHandlerFactory gets the
            // instance registered above.
            MainDependencyInjectionContainer.Container = container.Build();
            ModelTieringUtility.RegisterSpecialAssembly(Pac, typeof(PlainModelTiering).Assembly);

            IOperations operations = OperationFactory.Instance;
            // An empty node named Channels is enough to open the set, because the record structure
            // comes from the registered repository.
            IBLDocument doc = operations.OpenConfigurationSet(new DBNode("Channels"), Pac);
            IRecord added = operations.AddOneRecord(doc.Root.GetRecSetOfTopLevel("Channels"));
            Assert.True(operations.TrySetFieldValueByStringValue((IField)added["Comments"], "Talkaround"));
            DBNode exported = operations.ExportDBNodeFromDocument(doc);

            Assert.IsType<Operations>(operations);
            Assert.Equal("Channels", exported.Name);
            // The export holds exactly the one added record, with the same UUID and the Comments
            // value set through the field.
            var record = Assert.IsType<Record>(Assert.Single(exported.ChildNodesList));
            Assert.Equal(added.UUID, record.UUID);
            Assert.Equal("Talkaround", record.Comments);
        }

        [Fact]
        public void SettingAFieldToTheValueItHoldsLeavesItUnchanged()
        {
            var factory = new BL.Core.DocumentFactory();
            var doc = BLCoreTests.NewChannelsDocument(factory, out var channels);
            // The document is put into editing before SetFieldValue runs. Setting Power to the
            // value it already holds then reports Unchanged.
            factory.BeginEditDocument(doc);

            Assert.Equal(BL.Compile.Interface.DataContract.ResetFieldResult.Unchanged,
                new CompileIntegration(null, null).SetFieldValue((IField)channels[0]["Power"], 5));
        }
    }
}
