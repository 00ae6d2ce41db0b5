using System;
using System.Linq;
using BL.DBUpgrade;
using BL.RFHooks;
using BL.RFHooks.AssembliesHelperFactory;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using ASTRO.Metadata;
using TELTERA.Metadata;
using Xunit;
using Record = Pritatro.CommonCPS.Server.EntityModel.Record;

namespace Tests
{
    public class FamilyMetadataTests
    {
        /// <summary>
        /// The TELTERA repository manager, given the family's assemblies, leads the DB upgrade to the
        /// SiSeries resolvers of TELTERA.RadioFeatures.DBUpgrade, and 02.12's turns the old audio
        /// choice into a flag.
        /// </summary>
        [Fact]
        public void TelteraRepositoryLeadsTheUpgradeToTheSiSeriesResolvers()
        {
            var repository = new TELTERARepositoryManager(new AssembliesHelperForTeltera().GetAssembliesLDictionaryForRepositoryManager());
            RFHandlerFactory.Instance().Register(PACType.FixedFeatures, repository, null);
            DBUpgrade upgrade = DBUpgradeFactory.Instance(PACType.FixedFeatures);

            DBUpgradeInfo info = upgrade.GetDBUpgradeInfo("02.11".ToDataModelVersionInfo());

            Assert.Equal(new[] { "SiSeries" }, info.Sets);
            Assert.Equal(2, info.Versions.Count);
            var record = new Record { Name = "SiSeries", UUID = Guid.NewGuid().ToString() };
            record.AddChild(new DBField { Name = "EnableAudioWhileRecordingVideo", Value = "ID_VIDEOWITHAUDIO" });
            var master = new RefSet { Name = "SiSeries" };
            master.AddChild(record);
            var to0212 = info.Versions.Single(v => v == "02.12".ToDataModelVersionInfo());

            upgrade.ResolveDBSet(new DBUpgradeSet { MasterSet = master, ToVersion = to0212 });

            Assert.Equal("True", ((DBField)record.ChildNodesList[0]).Value);
        }

        /// <summary>
        /// The ASTRO repository manager loads its DB upgrade assembly by file name from its own folder.
        /// </summary>
        [Fact]
        public void AstroRepositoryLoadsItsUpgradeAssemblyByFileName()
        {
            var repository = new ASTRORepositoryManager(null);

            var assembly = Assert.Single(repository.GetDBUpgradeResolverAssemlies());

            Assert.Equal(typeof(ASTRO.RadioFeatures.DBUpgrade.AssemblyHelper).Assembly.GetName().Name, assembly.GetName().Name);
        }
    }
}
