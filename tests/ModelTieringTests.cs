/*
 * Runs CModelTieringEngine and ExpEvaluator over a small model tiering definition kept as embedded
 * resources of the test assembly. MtfRepositoryManager reads those resources and gives Tests.MT.
 * as the model tiering resource prefix. MtfRFHandlerFactory hands that one repository to the
 * engine for every PAC type. Each engine is built from a version string and a dictionary of radio
 * options, in which the model number itself is set true.
 */
using System.Collections.Generic;
using System.IO;
using BL.Constructor.ModelTiering.Engine;
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.Common.CommonLib;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A family repository whose model tiering resources are those of Resources/ModelTiering,
    /// read as the metadata parts read theirs.
    /// </summary>
    public class MtfRepositoryManager : TestRepositoryManager
    {
        public MtfRepositoryManager() : base(null) { }
        public override StreamReader GetResourceStream(string resourceName) => EmbeddedResourceManager.GetStreamReader(GetType().Assembly, resourceName);
        public override T GetResourceData<T>(string resourceName) => EmbeddedResourceManager.GetResource<T>(GetType().Assembly, resourceName);
        public override string RetrieveModelTieringResPrefix() => "Tests.MT.";
    }

    public class MtfRFHandlerFactory : IRFHandlerFactory
    {
        /// <summary>
        /// Built once per factory and returned for both the PAC-specific and the common request.
        /// </summary>
        private readonly RepositoryManager repository = new MtfRepositoryManager();

        public RepositoryManager GetRepositoryManager(PACType pacType) => repository;
        public RepositoryManager GetCommonRepositoryManager() => repository;
        public ConstManager GetConstManager(PACType pacType) => null;
        public ConstManager GetCommonConstManager() => null;
    }

    public class ModelTieringTests
    {
        // The definition: model M1 is a portable (alias A_PORTABLE), M2 a mobile. Portables have
        // OPT_GPS and up to 4 Radio records, others 1; OPT_MAN_DOWN is M2's. The Power field shows
        // for radios with OPT_GPS from version 0002 on.
        private static CModelTieringEngine Engine(Dictionary<string, bool> radioOptions, string version) =>
            new CModelTieringEngine(PACType.Atria, true, radioOptions, version, new MtfRFHandlerFactory());

        [Fact]
        public void TheEngineGivesAModelTheOptionsAndTieringItsDefinitionShows()
        {
            var portable = Engine(new Dictionary<string, bool> { ["M1"] = true, ["OPT_GPS"] = true }, "0002");

            Assert.Equal(new[] { "OPT_GPS" }, portable.GetAvailableOptionForModel());
            // The result is read from ModelTieringData, which the preceding Get call sets, so
            // every check follows its own call.
            portable.GetRecsetTieringData("Radio");
            Assert.Equal(4, portable.ModelTieringData.MaxRecords);
            portable.GetFieldTieringData("Power");
            Assert.True(portable.ModelTieringData.IsVisible);

            var oldPortable = Engine(new Dictionary<string, bool> { ["M1"] = true, ["OPT_GPS"] = true }, "0001");
            // The same radio at version 0001, below 0002, so Power stays hidden.
            oldPortable.GetFieldTieringData("Power");
            Assert.False(oldPortable.ModelTieringData.IsVisible);

            var mobile = Engine(new Dictionary<string, bool> { ["M2"] = true }, "0002");
            Assert.Equal(new[] { "OPT_MAN_DOWN" }, mobile.GetAvailableOptionForModel());
            mobile.GetRecsetTieringData("Radio");
            Assert.Equal(1, mobile.ModelTieringData.MaxRecords);
            // Power's visibility depends on both an option and a version, so both flags are set.
            Assert.Equal(ConditionType.ControlByOption | ConditionType.ControlByVersion,
                mobile.RetreiveFieldVisiblityConditionType("Radio", "Power"));
        }

        [Fact]
        public void NegationAppliesToWhatFollowsIt()
        {
            var options = new Dictionary<string, bool> { ["A"] = true, ["B"] = false };

            // With A true and B false, !B && A is true, while A && (!A) and B && !B are false, so
            // ! binds only to the operand after it.
            Assert.True(ExpEvaluator.Evaluate("!B && A", options, "1"));
            Assert.False(ExpEvaluator.Evaluate("A && (!A)", options, "1"));
            Assert.False(ExpEvaluator.Evaluate("B && !B", options, "1"));
        }

        [Fact]
        public void VersionConditionsCompareTheNumbers()
        {
            var options = new Dictionary<string, bool>();

            // 10 and 9 are compared as numbers: GE9 holds for 10 and G10 fails for 9. A text
            // comparison, which orders "10" before "9", would give the opposite results.
            Assert.True(ExpEvaluator.Evaluate("GE9", options, "10"));
            Assert.False(ExpEvaluator.Evaluate("G10", options, "9"));
        }
    }
}
