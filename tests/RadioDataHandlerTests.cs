/*
 * Tests lookups that the business layer makes by PAC type and by name: a field value converter
 * class found from a map item's converter name, sync map items found by record set, child name and
 * data usage, and LOV choices read from static fields of classes in the test assembly.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.MapOfSyncProperties;
using BL.RadioDataHandler.Interface;
using BL.RFHooksInterfaces;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Xunit;

namespace Special.RadioDataOperation
{
    /// <summary>
    /// A field value converter of the PAC type Special, found by its class name.
    /// </summary>
    public class CE_TestChannel : CE_Default
    {
        /// <summary>
        /// Adds nothing to CE_Default; the converter test only needs a class of this name in the
        /// Special namespace.
        /// </summary>
        public CE_TestChannel(ICE_Creater ce_Creater, MapOfSyncItem thisMapOfSyncItem)
            : base(ce_Creater, thisMapOfSyncItem)
        {
        }
    }
}

namespace Tests
{
    public class TestCECreater : BaseCECreater
    {
        public TestCECreater()
        {
            // Sets the PAC that the converter lookup works under, so the converter name is looked
            // for under the Special namespace.
            CurrentPAC = PACType.Special;
        }
    }

    /// <summary>
    /// Reads the sync maps embedded in the test assembly (Resources/BL/*.MapOfSyncFields.xml).
    /// </summary>
    public class TestSyncMapHandler : BaseSyncMapHandler
    {
        protected override PACType CurrentPAC => PACType.Special;
    }

    public class TestLovs : ConstManager
    {
        /// <summary>
        /// Returns the LOV dictionary built from ConstAssembly; its keys are LOV class names, as
        /// the test reads TEST_SQUELCH_Lov.
        /// </summary>
        public override Dictionary<string, List<KeyValuePair<T, BL.Constructor.Interface.ChoiceDesc>>> LoadLovDic<T>()
        {
            return GetLovDicFromAssembly<T>(ConstAssembly);
        }
    }

    /// <summary>
    /// Each static field is one choice: the test reads the int values 0 and 1 as the keys and the
    /// field's name text as the choice name.
    /// </summary>
    public sealed class TEST_SQUELCH_Lov
    {
        public static readonly KeyValuePair<string, int?> NORMAL = new KeyValuePair<string, int?>("NORMAL", 0);
        [BL.Constructor.Interface.OriginalReleaseVer(Version = "R2.7.0")]
        public static readonly KeyValuePair<string, int?> TIGHT = new KeyValuePair<string, int?>("TIGHT", 1);
    }

    public class RadioDataHandlerTests
    {
        [Fact]
        public void ConverterIsCreatedByItsNameUnderThePacNamespace()
        {
            // The converter name is lower case while the class is CE_TestChannel, so the match
            // asserted below does not depend on case.
            var converter = new TestCECreater().CreateFieldValueConverter(new MapOfSyncItem { BL2EMConverter = "ce_testchannel" });

            Assert.IsType<Special.RadioDataOperation.CE_TestChannel>(converter);
            Assert.Equal("CECreater", new TestCECreater().Name);
        }

        [Fact]
        public void SyncMapItemIsFoundByChildNameWhenItSharesADataUsage()
        {
            var handler = new TestSyncMapHandler();

            // Read | Write finds the one RxFrequency item under TestChannels, while WhileCommit
            // shares no usage with it and finds nothing.
            Assert.Single(handler.SearchMapItem("TestChannels", "RxFrequency", DataUsage.Read | DataUsage.Write));
            Assert.Empty(handler.SearchMapItem("TestChannels", "RxFrequency", DataUsage.WhileCommit));
            Assert.Null(handler.Search_MapOfOneRecSet("Unknown"));
        }

        [Fact]
        public void LovListsAreReadFromTheConstClassesByClassName()
        {
            var choices = new TestLovs().LoadLovDic<int>()["TEST_SQUELCH_Lov"];

            Assert.Equal(new[] { 0, 1 }, choices.ConvertAll(choice => choice.Key));
            Assert.Equal("TIGHT", choices[1].Value.ValueChoiceInfo.Name);
            Assert.Equal("R2.7.0", choices[1].Value.OriginalReleaseVer);
            // NORMAL has no release attribute, so its choice's version stays null.
            Assert.Null(choices[0].Value.OriginalReleaseVer);
        }
    }
}
