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
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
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

            Assert.Equal(new[] { "Root", "PCRRadioInformation", "GeneralSettings", "PCRContacts", "DigitalRXGroupList", "Security", "Network" }, opened.TopSetCategories.Select(c => c.Name));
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

        /// <summary>The editor's contact import: the work its command runs on WPF's dispatcher (Mono's lacks the
        /// Invoke form it calls), with the file the open dialog (WPF's) gives.</summary>
        private sealed class ContactImport : ImportFileToContactSetCommandBase
        {
            public ContactImport(IEventAggregator events, string file) => ((InternalInstances)InternalInstances).Interaction = new FileChoice(events, file);

            public object Run(SetCategory contacts) => ExecuteCmd(contacts);

            private sealed class FileChoice : Interaction, IInteraction
            {
                private readonly string _file;

                public FileChoice(IEventAggregator events, string file) : base(events) => _file = file;

                string IInteraction.ShowOpenFileDialogForImportFromCSV(bool isEmbeddedSet) => _file;
            }
        }

        private static IIntegerField CallId(IBLDocument doc, int contact) =>
            doc.Root.GetRecSetOfTopLevel("PCRContacts")[contact].GetChildNotNull<IRecSet>("DigitalCalls")[0].GetFieldNotNull<IIntegerField>("DU_CALLLSTID");

        /// <summary>
        /// Export and import the contact set (the editor's two commands): the contacts export to CSV
        /// and to Excel from the editor's fields, and an import of each written file gives a contact
        /// its exported call ID back; a file without the contacts' name column is refused with the
        /// missing headings message.
        /// </summary>
        [Fact]
        public void TheContactsExportToCsvAndExcelAndImportBack()
        {
            IBLDocument doc = NewConfiguration();
            Editor.AddOneRecord(doc.Root.GetRecSetOfTopLevel("PCRContacts"));
            Set(doc, doc.Root.GetRecSetOfTopLevel("PCRContacts")[1].GetFieldNotNull<IStrField>("ContactName"), "Bob");
            Set(doc, CallId(doc, 1), 102);
            UiConfiguration opened = Open(RadioWith(doc));
            SetCategory contacts = opened.TopSetCategories.First(c => c.Name == "PCRContacts");
            var events = ServiceLocator.Current.GetInstance<IEventAggregator>();
            InteractionFactory.CreateInstance(events);
            string file = null, shown = null;
            events.GetEvent<ShowRMSaveFileDialogRequestedEvent>().Subscribe(d => (d.FileName, d.IsSuccess) = (file, true));
            events.GetEvent<ShowNotificationDialogRequestedEvent>().Subscribe(n => shown = (string)n.Content);

            foreach (string type in new[] { ".csv", ".xlsx" })
            {
                file = Path.Combine(Path.GetTempPath(), "Unit7-contacts" + type);
                InstanceResolver.GetInstance.Resolve<PcrCommandHandler>().ExportContactSetToFileCommandBase.Execute(contacts);
                Assert.Equal(Resources.Message_Export_successful, shown);
                Set(opened.BLDocument, CallId(opened.BLDocument, 1), 999);

                Assert.NotNull(new ContactImport(events, file).Run(contacts));
                Assert.Equal(102, CallId(opened.BLDocument, 1).Value);
            }

            File.WriteAllText(file = Path.ChangeExtension(file, ".csv"), "Rename,DigitalCalls-DU_CALLLSTID\r\nRename,Call ID\r\nBob,5\r\n");
            Assert.Null(new ContactImport(events, file).Run(contacts));
            Assert.Equal(Resources.RMC_ImportCsv_FileMissingHeadings + " ContactName" + Environment.NewLine, shown);
        }

        /// <summary>
        /// Import a contact set file that names a new contact twice with another new one between:
        /// the repeated row is written over the contact it names, not over the one added before it.
        /// </summary>
        [Fact]
        public void ARepeatedNewContactsRowGoesToThatContact()
        {
            UiConfiguration opened = Open(RadioWith(NewConfiguration()));
            SetCategory contacts = opened.TopSetCategories.First(c => c.Name == "PCRContacts");
            var events = ServiceLocator.Current.GetInstance<IEventAggregator>();
            InteractionFactory.CreateInstance(events);
            string file = Path.Combine(Path.GetTempPath(), "Unit7-repeated.csv");
            File.WriteAllText(file, "ContactName,DigitalCalls-DU_CALLLSTID\r\nName,Call ID\r\nCarol,5\r\nDave,6\r\nCarol,7\r\n");

            Assert.NotNull(new ContactImport(events, file).Run(contacts));
            Assert.Equal(new[] { 7, 6 }, new[] { CallId(opened.BLDocument, 1).Value, CallId(opened.BLDocument, 2).Value });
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
