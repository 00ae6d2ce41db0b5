using System;
using System.Linq;
using BL.Core.ConstraintsBuilder;
using BL.Core.Interface;
using BL.RFHooks;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using RMCBLL;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The desktop program's archive jobs (082 CPS/Archive) over a PCR configuration made by the
    /// business logic. Reading and writing the .xctb file itself uses AesCng, which Mono lacks: the
    /// open job runs here from the archive's radio that ParseXctbWorker hands to the archive store.
    /// </summary>
    [Collection(nameof(PcrConfigurationTests))]
    public class ArchiveJobTests
    {
        /// <summary>What the desktop program's start sets before an archive is opened.</summary>
        public ArchiveJobTests()
        {
            DI.KernelImplementationRegistrator.KernelImplementationRegistrator.InitKernel(PACType.RM);
            ConstraintMapManager.Instance.RFHandlerFactory = RFHandlerFactory.Instance();
            RMCBLLFactory.SetCpsMode(true);
            RMCBLLFactory.Get_EditorOperations_SingleInstance().InitBLLCache(PACType.PCR);
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            RuntimeInfo.OperationMode = OperationMode.CpsMode;
            CpsDbAccessClient.DBService = new CPSLicensingService.PcrDbAccessService();
        }

        /// <summary>
        /// Open (Ctrl+O): a configuration whose site hang time was edited, converted as the save
        /// converts it and carried by its radio, is stored as the parsed archive, and the open's
        /// last worker builds the editor's configuration from it: its sets and the edited value.
        /// </summary>
        [Fact]
        public void AnArchivesRadioOpensInTheEditorWithItsValues()
        {
            var editor = RMCBLLFactory.Get_EditorOperations_SingleInstance();
            var mvo = new PCRMVOEntry { Productfamily = ProductFamily.PCR, ModelNumber = "PCRP01", Region = RegionName.NA, Version = new BLVersion("01.00.00") };
            IBLDocument doc = editor.CreateDefaultConfiguration(ProductFamily.PCR, mvo);
            editor.AddOneRecord(doc.Root.GetRecSetOfTopLevel("PCRContacts"));
            var siteHangTime = doc.Root.GetFirstRecordOfTopLevel("GeneralSettings").GetFieldNotNull<IIntegerField>("RC_SIT");
            editor.BatchSetFieldsValueInOneOperation(doc, new[] { new System.Collections.Generic.KeyValuePair<IField, object>(siteHangTime, 5000) });
            var service = ConfigEditorServiceFactory.Instance;
            var emRadio = RMCBLLFactory.Get_FeatureOperations_SingleInstance().GenerateDefaultEMRadioByMVO(
                new SelectMVOArguments { ModelNumber = "PCRP01", Version = "01.00.00", ProductIdentifier = "PORTABLE", CurrentProductFamily = ProductFamily.PCR }, ProductFamily.PCR);
            var radio = (MatrixRadio)emRadio.Key;
            radio.WorkingCodeplug = emRadio.Value;
            // The radio's identity, as a radio read from a device carries it (the PCR sync map
            // doesn't yet fill it from the document).
            radio.ModelNumber = "PCRP01";
            radio.RegionName = RegionName.NA;
            radio.SerialNumber = "PCR0001";
            radio.WorkingCodeplug.Configuration = service.ConvertDocument(doc, new ConfigurationOriginalRadioInformation(new Configuration()));

            Guid archive = CpsOperation.Instance.AddXpbaData("/archives/Unit7.xctb", radio);
            new ArchiveHandler(CpsOperation.Instance, service).BuildConfigurationForArchive(archive, null);

            var opened = CpsOperation.Instance.QueryArchiveInfo(archive).UiConfiguration;
            Assert.Equal(new[] { "Root", "RadioInformation", "GeneralSettings", "PCRContacts" }, opened.TopSetCategories.Select(c => c.Name));
            Assert.Single(opened.TopSetCategories.First(c => c.Name == "PCRContacts").Sets);
            Assert.Equal(5000, opened.BLDocument.Root.GetFirstRecordOfTopLevel("GeneralSettings").GetFieldNotNull<IIntegerField>("RC_SIT").Value);
        }
    }
}
