using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BL.Core.ConstraintsBuilder;
using BL.Core.Interface;
using BL.RFHooks;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.Archive;
using Pritatro.CommonCPS.RadioManagement.CommandHandlerDIModule;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.Common.CommonUtility.ExcelFile;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.ConfigurationArgs;
using RMCBLL;
using Xunit;
using UiConfiguration = Pritatro.CommonCPS.RadioManagement.UIModels.Configuration;

namespace Tests
{
    /// <summary>
    /// The desktop program's archive jobs (082 CPS/Archive) over a PCR configuration made by the
    /// business logic. Reading and writing the .xctb file itself uses AesCng, which Mono lacks: the
    /// jobs run here from the archive's radio, as ParseXctbWorker hands it to the archive store and
    /// as ArchiveHandler gives it to the file writer.
    /// </summary>
    [Collection(nameof(PcrConfigurationTests))]
    public class ArchiveJobTests
    {
        /// <summary>What the desktop program's start sets before an archive is opened.</summary>
        public ArchiveJobTests()
        {
            ProgramStart.BusinessLogic();
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            RuntimeInfo.OperationMode = OperationMode.CpsMode;
            CpsDbAccessClient.DBService = new CPSLicensingService.PcrDbAccessService();
            new ProgramStart.Host().Run();
        }

        private static RMCBLL.Interfaces.IEditorOperations Editor => RMCBLLFactory.Get_EditorOperations_SingleInstance();

        private static IBLDocument NewConfiguration()
        {
            var mvo = new PCRMVOEntry { Productfamily = ProductFamily.PCR, ModelNumber = "PCRP01", Region = RegionName.NA, Version = new BLVersion("01.00.00") };
            IBLDocument doc = Editor.CreateDefaultConfiguration(ProductFamily.PCR, mvo);
            Editor.AddOneRecord(doc.Root.GetRecSetOfTopLevel("PCRContacts"));
            return doc;
        }

        private static IIntegerField SiteHangTime(IBLDocument doc)
        {
            return doc.Root.GetFirstRecordOfTopLevel("GeneralSettings").GetFieldNotNull<IIntegerField>("RC_SIT");
        }

        private static void Set(IBLDocument doc, IField field, object value)
        {
            Editor.BatchSetFieldsValueInOneOperation(doc, new List<KeyValuePair<IField, object>> { new KeyValuePair<IField, object>(field, value) });
        }

        /// <summary>
        /// The open's steps after the file is decrypted: the archive's radio is stored as the
        /// parsed archive (ParseXctbWorker), then the .xctb open's workers run in their order
        /// (password, device, configuration, the editor's refresh).
        /// </summary>
        private static UiConfiguration Open(MatrixRadio radio)
        {
            var open = (ArchiveOperation)new CpsInternalInstances().ArchiveOperationCreator.CreateArchiveOperation(
                Cps2ArchiveTypes.XCtb, Pritatro.Common.LogUtility.PerformanceMeasurement.OperationType.ArchiveOpenArchive, UserOperationType.ArchiveOpen);
            open.ArchiveGuid = CpsOperation.Instance.AddXpbaData("/archives/Unit7.xctb", radio);
            foreach (var worker in new[] { open.ValidatePasswordWorker, open.ValidateArchiveWorker, open.OpenConfigurationWorker, open.RefreshUiWorker })
            {
                worker.DoWork(null, null);
                worker.RunWorkerCompleted(null, new System.ComponentModel.RunWorkerCompletedEventArgs(null, null, false));
            }
            return CpsOperation.Instance.QueryArchiveInfo(open.ArchiveGuid).UiConfiguration;
        }

        /// <summary>A radio with the configuration converted as the save converts it.</summary>
        private static MatrixRadio RadioWith(IBLDocument doc)
        {
            var emRadio = RMCBLLFactory.Get_FeatureOperations_SingleInstance().GenerateDefaultEMRadioByMVO(
                new SelectMVOArguments { ModelNumber = "PCRP01", Version = "01.00.00", ProductIdentifier = "PORTABLE", CurrentProductFamily = ProductFamily.PCR }, ProductFamily.PCR);
            var radio = (MatrixRadio)emRadio.Key;
            radio.WorkingCodeplug = emRadio.Value;
            // The radio's identity, as a radio read from a device carries it (the PCR sync map
            // doesn't yet fill it from the document).
            radio.ModelNumber = "PCRP01";
            radio.RegionName = RegionName.NA;
            radio.SerialNumber = "PCR0001";
            radio.WorkingCodeplug.Configuration = ConfigEditorServiceFactory.Instance.ConvertDocument(doc, new ConfigurationOriginalRadioInformation(new Pritatro.CommonCPS.Server.EntityModel.Configuration()));
            return radio;
        }

        /// <summary>
        /// Open (Ctrl+O): an archive whose site hang time was edited opens in the editor with its
        /// sets, its contact and the edited value.
        /// </summary>
        [Fact]
        public void AnArchivesRadioOpensInTheEditorWithItsValues()
        {
            IBLDocument doc = NewConfiguration();
            Set(doc, SiteHangTime(doc), 5000);

            UiConfiguration opened = Open(RadioWith(doc));

            Assert.Equal(new[] { "Root", "RadioInformation", "GeneralSettings", "PCRContacts", "DigitalRXGroupList", "Security", "Network" }, opened.TopSetCategories.Select(c => c.Name));
            Assert.Single(opened.TopSetCategories.First(c => c.Name == "PCRContacts").Sets);
            Assert.Equal(5000, SiteHangTime(opened.BLDocument).Value);
        }

        /// <summary>
        /// Save (Ctrl+S): the save command converts the opened configuration's edited document,
        /// puts the document's passwords on the radio and hands the radio to the .xctb writer; the
        /// radio opened again holds the edit.
        /// </summary>
        [Fact]
        public void AnEditedValueSavedAndOpenedAgainHoldsTheEdit()
        {
            var save = InstanceResolver.GetInstance.Resolve<PcrCommandHandler>().SaveArchiveCommand;
            UiConfiguration opened = Open(RadioWith(NewConfiguration()));
            Set(opened.BLDocument, SiteHangTime(opened.BLDocument), 6000);
            string file = Path.Combine(Path.GetTempPath(), "Unit7.xctb");

            Exception stop = Xunit.Record.Exception(() => save.Execute(opened, file, null, "", null));

            // Under Mono the writer stops at its AES step (AesCng is not implemented there).
            Assert.True(stop == null || stop.InnerException is NotImplementedException, stop?.ToString());
            Assert.Equal(6000, SiteHangTime(Open((MatrixRadio)opened.Radio).BLDocument).Value);
        }

        /// <summary>
        /// Protect (Ctrl+H): the dialog the command shows sets a password, whose hash the archive
        /// then holds for the save to write with; shown again, it refuses a wrong current password
        /// and takes the right one.
        /// </summary>
        [Fact]
        public void AProtectedArchiveRefusesAWrongPasswordAndTakesTheRightOne()
        {
            var handler = InstanceResolver.GetInstance.Resolve<PcrCommandHandler>();
            UserConfig.Settings.ArchiveProtectionFeatureFlagEnabled = true;
            Guid archive = CpsOperation.Instance.AddXpbaData("/archives/Unit7.xctb", RadioWith(NewConfiguration()));
            new ArchiveHandler(CpsOperation.Instance, ConfigEditorServiceFactory.Instance).BuildConfigurationForArchive(archive, null);
            ProtectArchiveContext dialog = null;
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ShowProtectArchiveDialogRequestedEvent>().Subscribe(c => dialog = c);

            Assert.True(handler.ShowProtectArchiveCommand.CanExecute(archive));
            handler.ShowProtectArchiveCommand.Execute(archive);
            Assert.False(dialog.IsArchiveProtected);
            dialog.ProtectArchiveMode = ProtectArchiveMode.NewPassword;
            dialog.NewPassword = new PasswordModel { PasswordValue = "Unit7-pass" };
            var hash = (byte[])handler.ProtectArchiveCommand.Execute(dialog);
            handler.UpdateArchivePasswordCommand.Execute(hash, archive);
            Assert.Equal(hash, (byte[])handler.GetCurrentArchiveProtectionPasswordHashCommand.Execute(archive));

            handler.ShowProtectArchiveCommand.Execute(archive);
            Assert.True(dialog.IsArchiveProtected);
            dialog.ProtectArchiveMode = ProtectArchiveMode.RemoveArchivePassword;
            dialog.CurrentPassword = new PasswordModel { PasswordValue = "Unit8-pass" };
            Assert.False(handler.ProtectArchiveCommand.CanExecute(dialog));
            dialog.CurrentPassword = new PasswordModel { PasswordValue = "Unit7-pass" };
            Assert.True(handler.ProtectArchiveCommand.CanExecute(dialog));
        }

        /// <summary>
        /// Export and import the contact set (CSV and Excel): a file with the export command's
        /// columns, written and read by the program's CSV and Excel files, parses back to the
        /// contact's record, which the import matches to the set of that alias (the contact's name,
        /// the set's preload alias field). The command's rows come from the editor's fields, which
        /// Mono can't build (their factory names a WPF image type), so the row is the contact's.
        /// </summary>
        [Fact]
        public void AContactSetWrittenToCsvAndExcelReadsBackToItsContact()
        {
            IBLDocument doc = NewConfiguration();
            Set(doc, doc.Root.GetFirstRecordOfTopLevel("PCRContacts").GetFieldNotNull<IStrField>("ContactName"), "Alice");
            var contact = Open(RadioWith(doc)).TopSetCategories.First(c => c.Name == "PCRContacts").Sets.Single();
            var schema = ContactImportExportUtility.LoadCsvSchemaPCR();
            var headers = ContactImportExportUtility.GetFieldNames(schema, true, "-");
            var rows = new List<List<string>> { headers.Select(h => h == "ContactName" ? "Alice" : h == "DigitalCalls-DU_CALLALIAS" ? "Al" : "").ToList() };
            var readable = new ExportContactSetToFileCommandBase().GetReadableHeaderNameList(headers).ToList();
            string csv = Path.Combine(Path.GetTempPath(), "Unit7-contacts.csv"), excel = Path.ChangeExtension(csv, ".xlsx");
            new CsvFile().ExportToCSV(csv, headers.ToList(), rows, readable, null, false);
            new ExcelFile().ExportToExcel(excel, headers.ToList(), rows, readable);
            var fromCsv = new CsvFile();
            fromCsv.Populate(csv, true, true);

            foreach (CsvFile file in new[] { fromCsv, new ExcelFile().Excel2Csv(excel, true, true) })
            {
                CsvData data = ContactImportExportUtility.ParseCsvDataBySchema(file, schema);
                Assert.Empty(data.ValidateMessages);
                Assert.Equal(ConfigEditorUtility.GetAliasName(contact.BLRecord), data.Single().GetPrimaryField().Value);
                Assert.Equal("Al", data.Single().Fields.Single(f => f.Name == "DigitalCalls").Fields.Single(f => f.Name == "DU_CALLALIAS").Value);
            }
        }

        /// <summary>
        /// Import a set from CSV (the editor's contact import, which runs on WPF's dispatcher): the
        /// contact schema's parser reports a file without the contacts' identifying column, a row
        /// without a name and a row longer than the headings under the kinds the import's check
        /// reads, so the first is refused with the missing headings message and the rows are named.
        /// </summary>
        [Fact]
        public void AContactFilesFaultsReachTheImportsCheck()
        {
            var file = new CsvFile();
            file.Populate(true, true, "Rename,DigitalCalls-DU_CALLALIAS\r\nRename,Call Alias\r\n,Alice,x\r\n");
            var named = new CsvFile();
            named.Populate(true, true, "ContactName,DigitalCalls-DU_CALLALIAS\r\nName,Call Alias\r\n,Alice\r\n");

            var messages = ContactImportExportUtility.ParseCsvDataBySchema(file, ContactImportExportUtility.LoadCsvSchemaPCR()).ValidateMessages;
            var rowMessages = ContactImportExportUtility.ParseCsvDataBySchema(named, ContactImportExportUtility.LoadCsvSchemaPCR()).ValidateMessages;

            Assert.Equal("ContactName", messages[CsvDataReturnMessageType.MissingRequiredHeadingError]);
            Assert.IsType<List<int>>(messages[CsvDataReturnMessageType.FieldMissmatchError]);
            Assert.IsType<List<int>>(rowMessages[CsvDataReturnMessageType.MissingIdentifier]);
        }
    }
}
