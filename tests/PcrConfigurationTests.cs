using System.Collections.Generic;
using System.Linq;
using BL.Core.ConstraintsBuilder;
using BL.Core.Interface;
using BL.RFHooks;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DataModelVersions;
using RMCBLL;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The PCR configuration jobs as the client's configuration service runs them through
    /// RMCBLLFactory, over the metadata that ships in 111 and 033.
    /// </summary>
    [Collection(nameof(PcrConfigurationTests))]
    public class PcrConfigurationTests
    {
        /// <summary>
        /// Other tests put their own container and constraint source in place: each test here starts
        /// from the kernel the client's entry builds, then starts the business logic as the
        /// configuration service does.
        /// </summary>
        public PcrConfigurationTests()
        {
            ProgramStart.BusinessLogic();
        }

        /// <summary>
        /// The cache builds for the PCR line (the constructor's InitBLLCache builds a default
        /// structure for each of its families); a structure built from it holds the settings set
        /// and the virtual option set with its CFS option as a list and its FD option as a flag.
        /// </summary>
        [Fact]
        public void TheCacheBuildsForThePcrLine()
        {
            var doc = RMCBLLFactory.Get_EditorOperations_SingleInstance().CreateDefaultConfigurationStructure(ProductFamily.MOTOTRBO, null);

            Assert.NotNull(doc.Root.GetRecSetOfTopLevel("GeneralSettings"));
            var options = (IRecSetInternal)doc.Root.GetRecSetOfTopLevel("VirtualRadioOptions");
            Assert.IsAssignableFrom<IListField>(options.DefRecord.GetField("CFS_WORK_ALONE_LONE_WORKER"));
            Assert.IsAssignableFrom<IBoolField>(options.DefRecord.GetField("OPTIONS_FD_PRVCPB"));
        }

        /// <summary>
        /// The supported version, the models of each product identifier and each model's options
        /// come from the shipped model tiering: both models have GPS, only the portable Lone Worker.
        /// </summary>
        [Fact]
        public void VersionsModelsAndTheirOptionsComeFromTheModelTiering()
        {
            var ops = RMCBLLFactory.Get_FeatureOperations_SingleInstance();

            var versions = ops.GetSupportedVersions(ProductFamily.PCR);
            Assert.Equal(new[] { "01.00.00", "01.01.00" }, versions.Select(v => v.ToString()).OrderBy(v => v));
            BLVersion version = versions.First(v => v.ToString() == "01.00.00");
            Assert.Equal(new[] { "PCRP01" }, ops.GetModelNumberList(ProductFamily.PCR, version, "PORTABLE", RegionName.NA));
            Assert.Equal(new[] { "PCRM01" }, ops.GetModelNumberList(ProductFamily.PCR, version, "MOBILE", RegionName.NA));
            Assert.Equal(new[] { "CFS_SP_GPS", "CFS_WORK_ALONE_LONE_WORKER" }, Options(ops, version, "PCRP01"));
            Assert.Equal(new[] { "CFS_SP_GPS" }, Options(ops, version, "PCRM01"));
        }

        /// <summary>
        /// A default configuration of a model is created with its records, a contact is added, and
        /// a group call hang time past the site hang time is refused with its error code while one
        /// within it is taken.
        /// </summary>
        [Fact]
        public void AConfigurationIsCreatedEditedAndCheckedByTheLinesRules()
        {
            var editor = RMCBLLFactory.Get_EditorOperations_SingleInstance();
            var mvo = new PCRMVOEntry { Productfamily = ProductFamily.PCR, ModelNumber = "PCRP01", Region = RegionName.NA, Version = new BLVersion("01.00.00") };

            IBLDocument doc = editor.CreateDefaultConfiguration(ProductFamily.PCR, mvo);
            IRecSet contacts = doc.Root.GetRecSetOfTopLevel("PCRContacts");
            int count = contacts.TotalNum;
            IRecord contact = editor.AddOneRecord(contacts);
            Assert.Equal(count + 1, contacts.TotalNum);
            Assert.Equal(1, contact.GetChildNotNull<IRecSet>("DigitalCalls").TotalNum);

            IRecord settings = doc.Root.GetFirstRecordOfTopLevel("GeneralSettings");
            var groupHangTime = settings.GetFieldNotNull<IIntegerField>("RC_GRPCALLHT");
            Assert.Empty(doc.GetInvalidNodeList());
            editor.BatchSetFieldsValueInOneOperation(doc, Change(groupHangTime, 5000));
            Assert.Equal(new INode[] { groupHangTime }, doc.GetInvalidNodeList());
            // Two GeneralSettings constraint classes check the hang time (GeneralSettings_Internal.cs
            // and GeneralSettingsInternal.cs); either one's error refuses it.
            Assert.Contains(groupHangTime.InvalidError.MsgCode, new[] { CPSErrorCodes.ERR_GENERAL_SETTINGS_WRONG_HANGTIME, CPSErrorCodes.ERR203701402 });
            editor.BatchSetFieldsValueInOneOperation(doc, Change(groupHangTime, 2000));
            Assert.Equal(2000, groupHangTime.Value);
            Assert.Empty(doc.GetInvalidNodeList());
        }

        /// <summary>
        /// The desktop program's read and write of a radio: the radio's PBA (compiled from a
        /// configuration that holds the model's radio) reads back into a document with its radio
        /// record, model and region; values edited there compile through the archive save's
        /// write path, and the written PBA holds them (hang times in the codeplug's 10 ms steps) and
        /// reads back with the edited region.
        /// </summary>
        [Fact]
        public void ARadiosPbaReadsIntoADocumentWhoseEditsCompileAndReadBack()
        {
            var editor = RMCBLLFactory.Get_EditorOperations_SingleInstance();
            var ops = RMCBLLFactory.Get_FeatureOperations_SingleInstance();
            var mvo = new PCRMVOEntry { Productfamily = ProductFamily.PCR, ModelNumber = "PCRP01", Region = RegionName.NA, Version = new BLVersion("01.00.00") };
            IBLDocument doc = editor.CreateDefaultConfiguration(ProductFamily.PCR, mvo);
            var args = new SelectMVOArguments { CurrentProductFamily = ProductFamily.PCR, ProductIdentifier = "PORTABLE", ModelNumber = "PCRP01", Region = RegionName.NA, Version = "01.00.00" };
            ops.LoadRadioIntoDocument(doc, ops.GenerateDefaultEMRadioByMVO(args, ProductFamily.PCR), null);
            var deviceInfo = new Pritatro.Common.Communication.CommonUtil.PCRDeviceInfo { Family = Pritatro.Common.Communication.CommonUtil.ProductFamily.MOTOTRBO_1_SITE };
            ops.CompileDocAndDeviceInfoToXpba(doc, deviceInfo, out PbaObject radioPba, false);

            IBLDocument read = ops.ImportPBAWithDocument(radioPba, deviceInfo, new ImportParameter { IsPasswordRequired = false }).UnpackedDoc;
            Assert.NotNull(read.CurRadio);
            IRecord model = read.Root.GetFirstRecordOfTopLevel("VirtualRadioModel");
            Assert.Equal("PCRP01", model.GetFieldNotNull<IStrField>("RS_MODELNUM").Value);
            Assert.Equal("NA", model.GetFieldNotNull<IListField>("RS_RGNID").Value);

            IRecord settings = read.Root.GetFirstRecordOfTopLevel("GeneralSettings");
            editor.BatchSetFieldsValueInOneOperation(read, new List<KeyValuePair<IField, object>>
            {
                new KeyValuePair<IField, object>(settings.GetField("RC_SIT"), 2500),
                new KeyValuePair<IField, object>(settings.GetField("RC_RADIOALIAS"), "Unit 7"),
                new KeyValuePair<IField, object>(model.GetField("RS_RGNID"), "FEDERAL"),
            });
            byte[] archive = ops.CompileDocToXpbaForCps(read);

            PbaObject written = PbaObject.DeserializeFromBytes(Pritatro.Common.CombineTools.CombineTool.Decode(archive)[0]);
            var values = ops.ExtractFieldsFromPBA(deviceInfo, written, new List<string> { "RC_SIT", "RC_RADIOALIAS", "RS_MODELNUM" });
            Assert.Equal("250", values["RC_SIT"]);
            Assert.Equal("Unit 7", values["RC_RADIOALIAS"]);
            Assert.Equal("PCRP01", values["RS_MODELNUM"]);
            IRecord readBack = ops.ImportPBAWithDocument(written, deviceInfo, new ImportParameter { IsPasswordRequired = false }).UnpackedDoc.Root.GetFirstRecordOfTopLevel("VirtualRadioModel");
            Assert.Equal("FEDERAL", readBack.GetFieldNotNull<IListField>("RS_RGNID").Value);
        }

        /// <summary>
        /// A configuration of the older version (01.00.00, without the field that 01.01.00 adds)
        /// saved under an older data model upgrades through 017 with PCR's resolvers and upgrade
        /// sets: its general settings take the added field with its default.
        /// </summary>
        [Fact]
        public void AConfigurationOfTheOlderVersionUpgradesWithTheAddedField()
        {
            var editor = RMCBLLFactory.Get_EditorOperations_SingleInstance();
            var mvo = new PCRMVOEntry { Productfamily = ProductFamily.PCR, ModelNumber = "PCRP01", Region = RegionName.NA, Version = new BLVersion("01.00.00") };
            IBLDocument doc = editor.CreateDefaultConfiguration(ProductFamily.PCR, mvo);
            Configuration config = editor.ConvertDocument(doc, null);
            // As the older version saved it: its general settings without the added field.
            DBNode settings = config.DBNode.ChildNodesList[0].ChildNodesList.First(n => n.Name == "GeneralSettings").ChildNodesList[0];
            settings.ChildNodesList.RemoveAll(n => n.Name == "RC_TXPREAMBLEDUR");

            config = RMCBLLFactory.Get_DBUpgradeOperations_SingleInstance().UpgradeLegacyConfToLast(PACType.PCR, config, "2.153.49".ToDataModelVersionInfo());

            settings = config.DBNode.ChildNodesList[0].ChildNodesList.First(n => n.Name == "GeneralSettings").ChildNodesList[0];
            Assert.Equal("960", settings.ChildNodesList.OfType<Field>().Single(f => f.Name == "RC_TXPREAMBLEDUR").Value);
        }

        /// <summary>
        /// A radio made for a model through the line's sync maps carries its model and region;
        /// its data (serial number) loaded into a configuration of another model turns the
        /// configuration into the radio's model and region, and the radio's MVO reads them back.
        /// </summary>
        [Fact]
        public void ARadiosDataSyncsIntoAConfigurationWithItsModelAndRegion()
        {
            var ops = RMCBLLFactory.Get_FeatureOperations_SingleInstance();
            var args = new SelectMVOArguments { CurrentProductFamily = ProductFamily.PCR, ProductIdentifier = "MOBILE", ModelNumber = "PCRM01", Region = RegionName.NA, Version = "01.00.00" };
            KeyValuePair<Radio, Codeplug> radio = ops.GenerateDefaultEMRadioByMVO(args, ProductFamily.PCR);
            radio.Key.SerialNumber = "867TSN0042";

            var mvo = new PCRMVOEntry { Productfamily = ProductFamily.PCR, ModelNumber = "PCRP01", Region = RegionName.NA, Version = new BLVersion("01.00.00") };
            IBLDocument doc = RMCBLLFactory.Get_EditorOperations_SingleInstance().CreateDefaultConfiguration(ProductFamily.PCR, mvo);
            ops.LoadRadioIntoDocument(doc, radio, null);

            Assert.Equal("867TSN0042", doc.CurRadio.GetFieldNotNull<IStrField>("RS_DEVICESERIALNUM").Value);
            IRecord model = doc.Root.GetFirstRecordOfTopLevel("VirtualRadioModel");
            Assert.Equal("PCRM01", model.GetFieldNotNull<IStrField>("RS_MODELNUM").Value);
            Assert.Equal("NA", model.GetFieldNotNull<IListField>("RS_RGNID").Value);
            MVOEntry back = ops.GetMVOEntryFromRadio(radio);
            Assert.Equal("PCRM01", back.ModelNumber);
            Assert.Equal(RegionName.NA, back.Region);
        }

        private static IList<KeyValuePair<IField, object>> Change(IField field, object value)
        {
            return new List<KeyValuePair<IField, object>> { new KeyValuePair<IField, object>(field, value) };
        }

        private static string[] Options(RMCBLL.Interfaces.IFeatureOperations ops, BLVersion version, string model)
        {
            return ops.GetAvailableOptionsCollection(ProductFamily.PCR, version, model, RegionName.NA, null)
                .OptionsList.Select(o => o.OptionTag).OrderBy(t => t).ToArray();
        }
    }
}
