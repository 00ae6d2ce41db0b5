/*
 * Registers this test assembly as the DB upgrade resolver source for PACType.SLTE. It checks how
 * the upgrade finds resolver sets by master set and target version, and how it runs them on a
 * record set. Two resolver sets target TestZone, one up to 02.10 and one up to 02.14, so the
 * version asked for decides which applies.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BL.DBUpgrade;
using BL.RFHooks;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Xunit;
using Record = Pritatro.CommonCPS.Server.EntityModel.Record;

namespace Tests
{
    /// <summary>
    /// A resolver as the radio features' DB upgrade assemblies write them.
    /// </summary>
    [DBResolverSet(MasterSet = "TestZone", ToVersion = "02.14")]
    public class TestZoneResolver
    {
        [DBResolver]
        public static void RenameZone(IResolverConext context)
        {
            // This appends " 2" to ZoneName, so Zone becomes Zone 2 in the first test.
            context.Master.UpdateFieldValue("ZoneName", context.Master.GetFieldValue("ZoneName") + " 2");
        }
    }

    /// <summary>
    /// A resolver of an older version that points a zone's channel reference at a record of
    /// another set.
    /// </summary>
    [DBResolverSet(MasterSet = "TestZone", ToVersion = "02.10")]
    public class TestZoneChannelResolver
    {
        /// <summary>
        /// The value is created once per run and read both by the resolver and by the test's
        /// assertion, so the two agree.
        /// </summary>
        public static readonly string ChannelUuid = Guid.NewGuid().ToString();

        [DBResolver]
        public static void PointAtChannel(IResolverConext context)
        {
            // Passing a ReferRecordInfo sets both the UUID and the referred set name on the field.
            context.Master.UpdateFieldValue("ZoneChannel", new ReferRecordInfo { UUID = ChannelUuid, ReferSetName = "TestChannels" });
        }
    }

    public class DBUpgradeTests
    {
        private const PACType Pac = PACType.SLTE;

        public DBUpgradeTests()
        {
            // This runs before every test, since xUnit makes a new instance for each one; the
            // repository lists this assembly under the DBUpgradeResolverAssemlies key.
            RFHandlerFactory.Instance().Register(Pac, new TestRepositoryManager(new Dictionary<string, List<Assembly>>
            {
                { "DBUpgradeResolverAssemlies", new List<Assembly> { typeof(TestZoneResolver).Assembly } }
            }), null);
        }

        [Fact]
        public void AnAttributedResolverIsFoundAndRunOnItsMasterSet()
        {
            DBUpgrade upgrade = DBUpgradeFactory.Instance(Pac);
            // From 02.12 only the 02.14 resolver set lies ahead, so one version and one set,
            // TestZone, are found; the 02.10 set is already behind.
            DBUpgradeInfo info = upgrade.GetDBUpgradeInfo("02.12".ToDataModelVersionInfo());
            Assert.Equal(new[] { "TestZone" }, info.Sets);
            DataModelVersionInfo toVersion = Assert.Single(info.Versions);
            Assert.Equal("TestZone", Assert.Single(upgrade.GetDBUpgradeResolverSetRequests(toVersion)).MasterSetType);

            var record = new Record { Name = "TestZone", UUID = Guid.NewGuid().ToString() };
            record.AddChild(new DBField { Name = "ZoneName", Value = "Zone" });
            var master = new RefSet { Name = "TestZone" };
            master.AddChild(record);

            // Resolving changes the record in place and reports one change of kind MODIFY.
            DBResolverSaveData saved = upgrade.ResolveDBSet(new DBUpgradeSet { MasterSet = master, ToVersion = toVersion });

            Assert.Equal(RecordModifier.MODIFY, Assert.Single(saved.DBNodeChange).recordModifier);
            Assert.Equal("Zone 2", ((DBField)record.ChildNodesList[0]).Value);
        }

        [Fact]
        public void AResolverPointingAReferenceAtAnotherSetStoresThatSetOnTheField()
        {
            DBUpgrade upgrade = DBUpgradeFactory.Instance(Pac);
            var record = new Record { Name = "TestZone", UUID = Guid.NewGuid().ToString() };
            // The field starts as None rather than as a reference to a record.
            var channel = new DBRefField { Name = "ZoneChannel", Value = "None" };
            record.AddChild(channel);
            var master = new RefSet { Name = "TestZone" };
            master.AddChild(record);

            upgrade.ResolveDBSet(new DBUpgradeSet { MasterSet = master, ToVersion = "02.10".ToDataModelVersionInfo() });

            Assert.Equal(TestZoneChannelResolver.ChannelUuid, channel.Value);
            Assert.Equal("TestChannels", channel.ReferSetName);
        }

        [Fact]
        public void NothingIsFoundForAVersionAlreadyReached()
        {
            // 02.14 is the newest resolver version here, so nothing lies above it.
            DBUpgradeInfo info = DBUpgradeFactory.Instance(Pac).GetDBUpgradeInfo("02.14".ToDataModelVersionInfo());
            Assert.Empty(info.Sets);
            Assert.Empty(info.Versions);
        }
    }
}
