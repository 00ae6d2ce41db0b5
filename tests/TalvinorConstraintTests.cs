/*
 * Runs TALVINOR constraint functions (validators, prechecks and editability rules) against small
 * BL documents built in the test. Constraints are looked up through the process-wide
 * ConstraintMapManager.Instance, whose RFHandlerFactory tests replace with
 * TalvinorRFHandlerFactory; since that factory and BllContext's mode are shared, the collection
 * turns off parallel runs. ConventionalPersonalityRecord builds a one-record
 * ConventionalPersonality set from the fields given; other tests build their record sets inline
 * with the same DocumentFactory steps: create, construct, add sets and fields, append records,
 * usually ending with BeginEditDocument.
 */
using System.Collections.Generic;
using System.Reflection;
using BL.Core;
using BL.Core.ConstraintsBuilder;
using BL.Core.Interface;
using BL.RFHooksInterfaces;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality;
using TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.Internal;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs alone: the test switches the program to CPS and gives ConstraintMapManager.Instance
    /// its own repository factory, which other tests set too.
    /// </summary>
    [CollectionDefinition(nameof(TalvinorConstraintTests), DisableParallelization = true)]
    public class TalvinorConstraintCollection
    {
    }

    /// <summary>
    /// Runs in the non-parallel collection defined above.
    /// </summary>
    [Collection(nameof(TalvinorConstraintTests))]
    public class TalvinorConstraintTests
    {
        /// <summary>
        /// Gives the TALVINOR constraint assembly for MOTOTRBO and the test constraints otherwise,
        /// so tests that share ConstraintMapManager.Instance keep theirs.
        /// </summary>
        private class TalvinorRFHandlerFactory : IRFHandlerFactory
        {
            /// <summary>
            /// The only constraint assembly listed is the one holding AesKeysInternal, the TALVINOR
            /// constraint assembly.
            /// </summary>
            private readonly RepositoryManager talvinor = new TestRepositoryManager(new Dictionary<string, List<Assembly>>
            {
                { "ConstraintAssemblies", new List<Assembly> { typeof(TALVINOR.RadioFeatures.Constraints.AESKeys.AesKeysInternal).Assembly } }
            });

            /// <summary>
            /// Answers every other PAC type as the test constraints do.
            /// </summary>
            private readonly TestRFHandlerFactory others = new TestRFHandlerFactory();

            /// <summary>
            /// Only MOTOTRBO is routed to the TALVINOR repository; all other types go to the test
            /// factory.
            /// </summary>
            public RepositoryManager GetRepositoryManager(PACType pacType) => pacType == PACType.MOTOTRBO ? talvinor : others.GetRepositoryManager(pacType);
            public RepositoryManager GetCommonRepositoryManager() => null;
            public ConstManager GetConstManager(PACType pacType) => null;
            public ConstManager GetCommonConstManager() => null;
        }

        /// <summary>
        /// The AES key constraints run in the CPS program.
        /// </summary>
        [Fact]
        public void AnAesKeyWithoutAliasIsRefusedByTheAttachedTalvinorConstraint()
        {
            BllContext.DefaultContext.SwitchToCpsMode();
            try
            {
                CheckAliasOfAesKey();
            }
            finally
            {
                // Switched back to RM mode in finally, so a failing assertion does not leave later
                // tests in CPS mode.
                BllContext.DefaultContext.SwitchToRmMode();
            }
        }

        private static void CheckAliasOfAesKey()
        {
            // Replaces the shared factory; whichever test sets it last wins, which is why the
            // collection runs alone.
            ConstraintMapManager.Instance.RFHandlerFactory = new TalvinorRFHandlerFactory();
            var factory = new DocumentFactory();
            var doc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.PCR);
            doc.IsTestMode = true;
            factory.BeginConstructDocument(doc);
            // Up to eight keys; the alias default Key 1 makes the first record start valid.
            var keys = new BLRecSet("AESKeys", 0, 8) { ResideProductFamily = ProductFamily.PCR };
            doc.Root.AddChild(keys);
            var alias = new BLStringField { Name = "AESPRI_PKEYALIAS", ResideProductFamily = ProductFamily.PCR, PackUsedProductFamily = ProductFamily.PCR };
            keys.AddChild(alias);
            alias.Default = "Key 1";
            // AttachField is given PACType.MOTOTRBO, the type for which the factory set above
            // returns the TALVINOR constraint assembly.
            new AttachDepUtility(PACType.MOTOTRBO).AttachField(alias);
            keys.AppendRecordsWoChildSet(1);
            // Edit mode begins after the record is appended; with alias Key 1 nothing is invalid
            // yet.
            factory.BeginEditDocument(doc);
            Assert.Empty(doc.GetInvalidNodeList());

            ((IStrField)keys[0]["AESPRI_PKEYALIAS"]).Value = "";

            // Clearing the alias makes that one node, and no other, invalid.
            Assert.Equal(new INode[] { keys[0]["AESPRI_PKEYALIAS"] }, doc.GetInvalidNodeList());
            // Two AESKeys constraint classes check the alias (AESKeys/AESKeysInternal.cs and
            // RASKeys/AESRASKeys_Internal.cs); either one's alias error refuses it.
            Assert.Contains(keys[0]["AESPRI_PKEYALIAS"].InvalidError.MsgCode, new[] { CPSErrorCodes.KeyAliasShouldBeSpecified, CPSErrorCodes.CP_AESKEYS_ALIAS_INVALID });
        }

        /// <summary>
        /// Clearing an emergency indication on a digital channel with option board trunking on
        /// passes the precheck.
        /// </summary>
        [Fact]
        public void ClearingAnEmergencyIndicationUnderTrunkingPassesThePrecheck()
        {
            // A digital channel type with option board trunking and the emergency alarm indication
            // both on.
            var record = ConventionalPersonalityRecord(
                new BLListField { Name = "CP_PERSTYPE", Default = "DGTLCONV6PT25" },
                new BLBoolField { Name = "CP_OBTRUNKMODE", Default = true },
                new BLBoolField { Name = "CP_EMALRMINDEN", Default = true });
            var indication = record["CP_EMALRMINDEN"];

            // The precheck gets the proposed new value false, which clears the indication, and
            // must allow it.
            Assert.True(OptionBoardTrunking.EmergencyAlarmIndication_Precheck(indication, false));
        }

        /// <summary>
        /// On an analog channel whose Quick Call II system is left at its prepended value, the man
        /// down profile stays editable.
        /// </summary>
        [Fact]
        public void ManDownProfileIsEditableWithTheSignalingSystemLeftAtItsPrependedValue()
        {
            // An analog channel with both signaling references left at NULL and the receive-only
            // field given no explicit default.
            var record = ConventionalPersonalityRecord(
                new BLListField { Name = "CP_PERSTYPE", Default = "ANLGCONV" },
                new BLBoolField { Name = "CP_RXONLYEN" },
                new BLRefField { Name = "CP_TXSIGSYSIT", Default = "NULL" },
                new BLRefField { Name = "CP_EMSYSIT", Default = "NULL" },
                new BLRefField { Name = "CP_MANDOWNPROFILEITEM" });

            // Two rule classes decide this editability; both must agree that the profile is
            // editable.
            Assert.True(ConventionalPersonality_Internal.MandownProfile_Editable(record["CP_MANDOWNPROFILEITEM"]));
            Assert.True(Mandown.MandownProfile_Editable(record["CP_MANDOWNPROFILEITEM"]));
        }

        /// <summary>
        /// On a Capacity Plus channel a contact is checked by its Capacity Plus call, so one whose
        /// only call is a Capacity Plus group call is valid.
        /// </summary>
        [Fact]
        public void AContactOnACapacityPlusChannelIsCheckedByItsCapacityPlusCall()
        {
            // A Capacity Plus channel with the contact reference field the validator is given.
            var channel = ConventionalPersonalityRecord(
                new BLListField { Name = "CP_PERSTYPE", Default = "CAPPLUSSYSCONV" },
                new BLRefField { Name = "CP_UKPPERS" });
            // The contacts live in a second document: one contact record with a digital calls set
            // that has no DefaultNum and a Capacity Plus calls set with DefaultNum 1.
            var factory = new DocumentFactory();
            var doc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.PCR);
            factory.BeginConstructDocument(doc);
            var contacts = new BLRecSet("PCRContacts", 0, 8) { ResideProductFamily = ProductFamily.PCR };
            doc.Root.AddChild(contacts);
            contacts.AddChild(new BLRecSet("DigitalCalls", 0, 1) { ResideProductFamily = ProductFamily.PCR });
            var calls = new BLRecSet("CapacityPlusCalls", 0, 1) { ResideProductFamily = ProductFamily.PCR, DefaultNum = 1 };
            contacts.AddChild(calls);
            calls.AddChild(new BLListField { Name = "CAPPLUSUCL_CALLTYPE", Default = "CAPPLUSGRPCALL", ResideProductFamily = ProductFamily.PCR });
            calls.AddChild(new BLListField { Name = "CAPPLUSUCL_ROUTETYPE", Default = "REGULAR", ResideProductFamily = ProductFamily.PCR });
            // AppendRecordsWiChildSet appends the contact together with its child sets' default
            // records, so the Capacity Plus group call record exists.
            contacts.AppendRecordsWiChildSet(1);
            factory.BeginEditDocument(doc);

            // The contact is judged by its Capacity Plus group call, not by the digital calls set.
            Assert.True(TALVINOR.RadioFeatures.Constraints.ConventionalPersonality.External.Contact.ContactName_ValidRecord(channel["CP_UKPPERS"], contacts[0]));
        }

        /// <summary>
        /// On a receive-only channel that holds the prepended placeholder, a transmit signaling
        /// system is refused by both rules that check the new value, and Lone Worker is locked.
        /// </summary>
        [Fact]
        public void AReceiveOnlyChannelRefusesATransmitSignalingSystem()
        {
            // No CP_PERSTYPE field here; receive-only is on and the transmit signaling reference
            // holds NULL, which is also the one visible prepended choice, at key 0.
            var record = ConventionalPersonalityRecord(
                new BLBoolField { Name = "CP_RXONLYEN", Default = true },
                new BLBoolField { Name = "CP_LONEWORKEN" },
                new BLRefField
                {
                    Name = "CP_TXSIGSYSIT",
                    Default = "NULL",
                    PrependKeyValueList = new List<KeyValuePair<int, ValueChoiceInfo>> { new KeyValuePair<int, ValueChoiceInfo>(0, new ValueChoiceInfo { Name = "NULL", Visibility = true }) }
                });
            // The proposed new signaling system reference, passed to both prechecks.
            const string system = "0d9f5b3e-8c1a-4f7e-9a2b-6c3d4e5f6a7b";

            Assert.False(Signaling.SignalingSystem_precheck(record["CP_TXSIGSYSIT"], system));
            Assert.False(ConventionalPersonality_Internal.SignalingSystem_precheck(record["CP_TXSIGSYSIT"], system));
            // Lone Worker is not editable on this receive-only channel.
            Assert.False(LoneWorker.LoneWorker_Editable(record["CP_LONEWORKEN"]));
        }

        /// <summary>
        /// Builds one ConventionalPersonality record in a PCR document from the given fields and
        /// returns it with the document in edit mode.
        /// </summary>
        private static IRecord ConventionalPersonalityRecord(params BLNode[] fields)
        {
            // Set again on every call, since other tests in the process may have replaced the
            // shared factory.
            ConstraintMapManager.Instance.RFHandlerFactory = new TalvinorRFHandlerFactory();
            var factory = new DocumentFactory();
            var doc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.PCR);
            factory.BeginConstructDocument(doc);
            var set = new BLRecSet("ConventionalPersonality", 0, 8) { ResideProductFamily = ProductFamily.PCR };
            doc.Root.AddChild(set);
            foreach (var field in fields)
            {
                // The family is forced to PCR on each field, so callers need not set it.
                field.ResideProductFamily = ProductFamily.PCR;
                set.AddChild(field);
            }
            // Appended after all fields are added, so the record carries each field's default.
            set.AppendRecordsWoChildSet(1);
            factory.BeginEditDocument(doc);
            return set[0];
        }

        /// <summary>
        /// With RAS mode enabled the last RAS key may not be deleted, while one of two may.
        /// </summary>
        [Fact]
        public void TheLastRasKeyIsNotDeletedWhileRasModeIsEnabled()
        {
            var factory = new DocumentFactory();
            var doc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.PCR);
            doc.IsTestMode = true;
            factory.BeginConstructDocument(doc);
            var security = new BLRecSet("Security", 0, 1) { ResideProductFamily = ProductFamily.PCR };
            doc.Root.AddChild(security);
            // RAS mode defaults to STR_ENABLED.
            var mode = new BLListField { Name = "BR_RASMODE", ResideProductFamily = ProductFamily.PCR, PackUsedProductFamily = ProductFamily.PCR };
            security.AddChild(mode);
            mode.Default = "STR_ENABLED";
            // RASKeys is a child set of Security, so its records hang under a Security record.
            var keys = new BLRecSet("RASKeys", 0, 8) { ResideProductFamily = ProductFamily.PCR };
            security.AddChild(keys);
            keys.AddChild(new BLStringField { Name = "RASDATA_RASALIAS", ResideProductFamily = ProductFamily.PCR, PackUsedProductFamily = ProductFamily.PCR });
            // Creates the Security record with its RASKeys child set, to which two keys are
            // appended next.
            security.AppendRecordsWiChildSet(1);
            var rasKeys = (BLRecSet)security[0].GetChild("RASKeys");
            rasKeys.AppendRecordsWoChildSet(2);
            factory.BeginEditDocument(doc);

            // With two keys, deleting the first is allowed.
            Assert.True(TALVINOR.RadioFeatures.Constraints.RASKeys.RasKeysInternal.RASKeys_DelPrecheck(rasKeys, rasKeys[0]));
            rasKeys.DelRecords(new List<IRecord> { rasKeys[0] });
            // After the delete one key is left, rasKeys[0] is now that remaining key, and deleting
            // it is refused while RAS mode is enabled.
            Assert.False(TALVINOR.RadioFeatures.Constraints.RASKeys.RasKeysInternal.RASKeys_DelPrecheck(rasKeys, rasKeys[0]));
        }

        /// <summary>
        /// A site announcement whose announcing list names the announced site itself is refused.
        /// </summary>
        [Fact]
        public void ASiteAnnouncementAnnouncedByItsOwnSiteIsRefused()
        {
            // One reference value used both as the announced site and as the announcing site.
            const string site = "6f1c2a3e-0d4b-4c5a-9e7f-1a2b3c4d5e6f";
            var factory = new DocumentFactory();
            var doc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.PCR);
            doc.IsTestMode = true;
            factory.BeginConstructDocument(doc);
            var announcements = new BLRecSet("SiteAnnouncement", 0, 8) { ResideProductFamily = ProductFamily.PCR };
            doc.Root.AddChild(announcements);
            var siteId = new BLRefField { Name = "SA_SITEID", ResideProductFamily = ProductFamily.PCR, PackUsedProductFamily = ProductFamily.PCR };
            announcements.AddChild(siteId);
            // DefaultNum 1 so AppendRecordsWiChildSet gives the announcement one announcing site
            // record.
            var announcing = new BLRecSet("AnnouncingSites", 0, 8) { ResideProductFamily = ProductFamily.PCR, DefaultNum = 1 };
            announcements.AddChild(announcing);
            var announcingSite = new BLRefField { Name = "AS_ANN_SITE", ResideProductFamily = ProductFamily.PCR, PackUsedProductFamily = ProductFamily.PCR };
            announcing.AddChild(announcingSite);
            announcements.AppendRecordsWiChildSet(1);
            ((BLRefField)announcements[0]["SA_SITEID"]).SetFieldInternalValue(site);
            ((BLRefField)((BLRecSet)announcements[0].GetChild("AnnouncingSites"))[0]["AS_ANN_SITE"]).SetFieldInternalValue(site);

            Assert.False(TALVINOR.RadioFeatures.Constraints.SiteAnnouncement.SiteAnnouncementInternal.AnnouncementSites_Valid(announcements[0]));
        }

        /// <summary>
        /// A Zambezi image on a Zambezi FK radio passes both welcome bitmap rules.
        /// </summary>
        [Fact]
        public void AZambeziWelcomeBitmapOnAZambeziFkRadioIsValid()
        {
            var factory = new DocumentFactory();
            var doc = (BLDocument)factory.CreateBLDocument(DocMode.Configuration, ProductFamily.PCR);
            factory.BeginConstructDocument(doc);
            // Configs holds the radio model and the welcome bitmap as child sets, each with
            // DefaultNum 1.
            var configs = new BLRecSet("Configs", 0, 1) { ResideProductFamily = ProductFamily.PCR };
            doc.Root.AddChild(configs);
            var model = new BLRecSet("VirtualRadioModel", 0, 1) { ResideProductFamily = ProductFamily.PCR, DefaultNum = 1 };
            configs.AddChild(model);
            model.AddChild(new BLListField { Name = "ModelType", Default = "ZAMBEZIFK", ResideProductFamily = ProductFamily.PCR });
            var bitmaps = new BLRecSet("WelcomeBitmap", 0, 1) { ResideProductFamily = ProductFamily.PCR, DefaultNum = 1 };
            configs.AddChild(bitmaps);
            bitmaps.AddChild(new BLListField { Name = "ImageModel", Default = "ZAMBEZI", ResideProductFamily = ProductFamily.PCR });
            bitmaps.AddChild(new BLStringField { Name = "WelcomeBitmapContent", ResideProductFamily = ProductFamily.PCR });
            // AppendRecordWiChildSet appends one Configs record with one record in each child set;
            // the bitmap record is taken from it.
            var bitmap = ((BLRecSet)configs.AppendRecordWiChildSet().GetChild("WelcomeBitmap"))[0];
            factory.BeginEditDocument(doc);

            // Two rule classes with near-identical names check the same content; both must pass
            // for a ZAMBEZI image on a ZAMBEZIFK model.
            Assert.True(TALVINOR.RadioFeatures.Constraints.WelcomeBitmap.WelcomeBitmapExternal.WelcomeBitmapContent_Valid(bitmap["WelcomeBitmapContent"]));
            Assert.True(TALVINOR.RadioFeatures.Constraints.WelcomeBitmap.WelcomeBitmap_External.WelcomeBitmapContent_Valid(bitmap["WelcomeBitmapContent"]));
        }
    }
}
