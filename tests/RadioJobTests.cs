using System;
using System.Linq;
using System.Threading;
using Autofac;
using BL.Core.Interface;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.Communication.Component;
using Pritatro.CommonCPS.RadioManagement;
using Pritatro.CommonCPS.RadioManagement.Command;
using Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications;
using Pritatro.CommonCPS.RadioManagement.CPSCore;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using RMCBLL;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The desktop program's radio jobs (Ctrl+R read, Ctrl+J write, Ctrl+F3 clone) from 082's
    /// commands over the simulator's virtual radios (031 VirtualRadios), with the device container
    /// that CpsBootstrapper.Launch builds. The shell's progress dialog, which the program shows
    /// modally until the run completes, is a subscriber here that waits for the run.
    /// </summary>
    [Collection(nameof(PcrConfigurationTests))]
    public partial class RadioJobTests
    {
        private static string _picked;
        private static object _shown;
        private static System.Collections.Generic.List<string> _offered;

        /// <summary>The program's start: one shell and one device container per run.</summary>
        private static readonly Lazy<IEventAggregator> Program = new Lazy<IEventAggregator>(() =>
        {
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            new ProgramStart.Host().Run();
            SynchronizationContext.SetSynchronizationContext(context);
            var events = ServiceLocator.Current.GetInstance<IEventAggregator>();
            InteractionFactory.CreateInstance(events);
            // The device dialog picks the radio the test names; the editor shows the read.
            events.GetEvent<ShowSelectDeviceDialogRequestedEvent>().Subscribe(dialog =>
            {
                _offered = dialog.Devices.Select(d => d.SerialNumber).ToList();
                var picked = dialog.Devices.SingleOrDefault(d => d.SerialNumber == _picked);
                if (picked != null)
                {
                    picked.IsSelected = true;
                }
                else
                {
                    dialog.IsCancelled = true;
                }
            }, keepSubscriberReferenceAlive: true);
            events.GetEvent<ShowConfigurationEditorRequestedEvent>().Subscribe(item => _shown = item, keepSubscriberReferenceAlive: true);
            // The progress dialog stays open until the run completes.
            events.GetEvent<ShowCpsProgressViewRequestedEvent>().Subscribe(
                progress => SpinWait.SpinUntil(() => progress.IsCompleted, 60000), keepSubscriberReferenceAlive: true);

            var builder = new ContainerBuilder();
            builder.Register(v => new EltazoHandlerProvider(false)).As<IEltazoHandlerProvider>().SingleInstance();
            builder.RegisterModule<CommunicationServiceModule>();
            builder.RegisterType<CommunicationService>().AsSelf().SingleInstance();
            builder.RegisterModule<PcrCommunicationModule>();
            builder.RegisterModule<VirtualCommunicationModule>();
            builder.RegisterSource(new Autofac.Features.ResolveAnything.AnyConcreteTypeNotAlreadyRegisteredSource());
            CommunicationClient.Service = builder.Build().Resolve<CommunicationService>();
            SpinWait.SpinUntil(() => CommunicationClient.ListConnectedDevices().Count >= 2, 10000);
            return events;
        });

        public RadioJobTests()
        {
            ProgramStart.BusinessLogic();
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            RuntimeInfo.OperationMode = OperationMode.CpsMode;
            CpsDbAccessClient.DBService = new CPSLicensingService.PcrDbAccessService();
        }

        /// <summary>
        /// Runs a command as the shell's UI thread does, whose modal progress dialog takes the
        /// workers' completions: here, off xunit's context, they run on the thread pool.
        /// </summary>
        private static object Run(Func<object> command)
        {
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return command();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        private static DeviceInfo Radio(string serial) => CommunicationClient.ListConnectedDevices().Single(d => d.SerialNumber == serial);

        /// <summary>
        /// Reads a radio through Ctrl+R's command, picking it in the device dialog; returns the
        /// configuration the editor is shown.
        /// </summary>
        private static Configuration Read(string serial)
        {
            _ = Program.Value;
            _picked = serial;
            _shown = null;
            // The run's result is what the editor is shown: the command's own flag is read as the
            // dialog closes, which the stand-in dialog does at once, before the service sets it.
            Run(() => CommandHandlerFactory.GetCommandHandlerInstance().PrepareReadDeviceCommand.Execute());
            Assert.NotNull(_shown);
            return CpsOperation.Instance.QueryArchiveInfo((Guid)_shown).UiConfiguration;
        }

        /// <summary>Reads a radio and returns the read's archive with its configuration.</summary>
        private static Guid ReadArchive(string serial)
        {
            Read(serial);
            return (Guid)_shown;
        }

        private static void SetSiteHangTime(Configuration configuration, int value)
        {
            RMCBLLFactory.Get_EditorOperations_SingleInstance().BatchSetFieldsValueInOneOperation(configuration.BLDocument,
                new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<IField, object>>
                {
                    new System.Collections.Generic.KeyValuePair<IField, object>(Settings(configuration).GetField("RC_SIT"), value),
                });
        }

        private static IRecord Settings(Configuration configuration) => configuration.BLDocument.Root.GetFirstRecordOfTopLevel("GeneralSettings");

        /// <summary>
        /// Read (Ctrl+R): the radio's codeplug opens as a configuration with the
        /// virtual radio's values.
        /// </summary>
        [Fact]
        public void AReadRadioOpensWithItsValues()
        {
            Configuration read = Read("VR00000001");

            Assert.Equal("Unit 1", Settings(read).GetFieldNotNull<IStrField>("RC_RADIOALIAS").Value);
            Assert.Equal(5000, Settings(read).GetFieldNotNull<IIntegerField>("RC_SIT").Value);
        }
    
        /// <summary>
        /// Checks that each shown field of the category's sets, and of their embedded sets, that
        /// stands for the set's own node has its label: the text of its resource (100's GUI info).
        /// </summary>
        private static void AssertLabelled(SetCategory category)
        {
            foreach (Set set in category.Sets)
            {
                foreach (FieldBase field in set.Fields.Where(f => f.IsDisplayAllowed && f.Node?.Name == f.Name))
                {
                    var info = Pritatro.CommonCPS.RadioManagement.ConfigManagement.RfGuiPathHandler.GetFieldInfor(set.SetType, field.Name);
                    Assert.True(info != null, set.SetType + "/" + field.Name);
                    Assert.Equal(RFResourceRepository.RFResources.ResourceManager.GetString(info.UiResourceID)
                        ?? Pritatro.CommonCPS.ResourceRepository.Resources.ResourceManager.GetString(info.UiResourceID), info.UiLable);
                    if (field is CollectionField embedded && embedded.SetCategory != null)
                    {
                        AssertLabelled(embedded.SetCategory);
                    }
                }
            }
        }

        /// <summary>
        /// Read (Ctrl+R): the editor builds the fields of each of the read configuration's sets with
        /// their labels, and a value edited through its field reaches the document.
        /// </summary>
        [Fact]
        public void AReadRadiosSetsShowTheirFieldsWithLabels()
        {
            Configuration read = Read("VR00000001");

            foreach (SetCategory category in read.TopSetCategories)
            {
                AssertLabelled(category);
            }
            ((IntRangeField)read.TopSetCategories.Single(c => c.Name == "GeneralSettings").Sets.Single().Fields["RC_SIT"]).Value = 6000;
            Assert.Equal(6000, Settings(read).GetFieldNotNull<IIntegerField>("RC_SIT").Value);
        }

        /// <summary>
        /// Connects a write or clone handler to a radio as ValidateAndPrepare connects it (past the
        /// handler's check of the configuration's invalid list, a WPF collection view) and reads
        /// the radio as the handler's first worker does.
        /// </summary>
        private static void ConnectAndRead(ProgramDeviceHandler handler, Guid archive, string serial)
        {
            var radio = CpsOperation.Instance.QueryArchiveInfo(archive).Radio;
            Assert.True(handler.ConnectHandler.FilterAndConnectDevice(new[] { Radio(serial) },
                new PCRDeviceInfo { SerialNumber = radio.SerialNumber, ModelNumber = radio.ModelNumber, Region = (byte)radio.RegionName.Value, CodeplugVersion = radio.WorkingCodeplug.CodeplugVersion.Replace(".", "") },
                handler.UserOpType, out DeviceInfo _));
            handler.CommunicateReadCodeplugWorker.DoWork(null, null);
        }

        /// <summary>
        /// The workers that follow ValidateWorker in the handler's chain: merge, pack (the compile
        /// and the validation fields the radio checks) and the write to the device, each completed
        /// as the progress service completes it.
        /// </summary>
        private static void WriteBehindValidation(ProgramDeviceHandler handler)
        {
            foreach (var worker in new[] { handler.MergeDataWorker, handler.PackDataWorker, handler.CommunicateProgramWorker })
            {
                worker.DoWork(null, null);
                worker.RunWorkerCompleted(null, new System.ComponentModel.RunWorkerCompletedEventArgs(null, null, false));
            }
        }

        /// <summary>
        /// The simulator keeps a write in memory only: the radio gets its shipped codeplug back.
        /// </summary>
        private static void Restore(ProgramDeviceHandler handler, string serial, Pritatro.Common.Communication.Pba.PbaObject shipped)
        {
            handler.ConnectHandler.OpenConnection(Radio(serial), RadioOperation.Program);
            CommunicationClient.WriteDevice(Radio(serial), shipped);
            handler.ConnectHandler.CloseConnection();
        }

        /// <summary>
        /// Write (Ctrl+J): ProgramDeviceHandler's ValidateWorker reads the radio again, checks the
        /// configuration's Wave on Cloud file and then the licence and firmware check, which
        /// refuses a radio that reads with no feature licences. Behind that check, the changed value
        /// is written and reads back from the radio.
        /// </summary>
        [Fact]
        public void AWriteCompilesTheChangedValueUpToTheRadio()
        {
            Guid archive = ReadArchive("VR00000001");
            Configuration opened = CpsOperation.Instance.QueryArchiveInfo(archive).UiConfiguration;
            SetSiteHangTime(opened, 6000);
            var handler = new WriteDeviceHandler(new CpsInternalInstances(), null, null, new EltazoHandlerProvider(false)) { Configuration = opened };
            ConnectAndRead(handler, archive, "VR00000001");
            var shipped = handler.PbaFromRadio;
            try
            {
                var refusal = Assert.Throws<Cps2Exception>(() => handler.ValidateWorker.DoWork(null, null));
                Assert.Equal((int)Pritatro.Common.LegacyCustomException.CommonErrorCode.InvalidParameterValue, refusal.ErrorCode);
                Assert.Contains("deviceLicenses", refusal.ToString());

                WriteBehindValidation(handler);
                Assert.Equal(6000, Settings(Read("VR00000001")).GetFieldNotNull<IIntegerField>("RC_SIT").Value);
            }
            finally
            {
                Restore(handler, "VR00000001", shipped);
            }
        }

        /// <summary>
        /// Clone (Ctrl+F3): the clone handler programs a copy of the read configuration; behind the
        /// licence check, the second radio (the radio identity dialog, shown before the workers, is
        /// left as it opens) takes it and reads back with the source's values.
        /// </summary>
        [Fact]
        public void ACloneCompilesTheSourceForTheSecondRadio()
        {
            Guid archive = ReadArchive("VR00000001");
            Configuration source = CpsOperation.Instance.QueryArchiveInfo(archive).UiConfiguration;
            var handler = new CloneDeviceHandler(new CpsInternalInstances(), null, null, new EltazoHandlerProvider(false));
            handler.Configuration = handler.ConfigurationBackup.Backup(source);
            ConnectAndRead(handler, archive, "VR00000002");
            var shipped = handler.PbaFromRadio;
            try
            {
                WriteBehindValidation(handler);

                Configuration clone = Read("VR00000002");
                Assert.Equal("Unit 1", Settings(clone).GetFieldNotNull<IStrField>("RC_RADIOALIAS").Value);
                Assert.Equal(5000, Settings(clone).GetFieldNotNull<IIntegerField>("RC_SIT").Value);
            }
            finally
            {
                Restore(handler, "VR00000002", shipped);
            }
        }

        /// <summary>
        /// Clone (Ctrl+F3): the device dialog offers the other connected radio of the read radio's
        /// model, never the read radio itself; cancelled, the clone ends there.
        /// </summary>
        [Fact]
        public void TheCloneOffersTheOtherRadioOfTheSameModel()
        {
            Guid archive = ReadArchive("VR00000001");
            Configuration opened = CpsOperation.Instance.QueryArchiveInfo(archive).UiConfiguration;
            _picked = null;

            Assert.Null(Run(() => CommandHandlerFactory.GetCommandHandlerInstance().PrepareCloneDeviceCommand.Execute(new ProgramDeviceContext(opened, archive))));

            Assert.Equal(new[] { "VR00000002" }, _offered);
        }

        /// <summary>
        /// Read's password check for a radio with a user password: a cancelled password dialog
        /// refuses the read, and the job's next check asks again rather than letting it through.
        /// </summary>
        [Fact]
        public void ACancelledPasswordIsAskedForAgain()
        {
            var events = Program.Value;
            int asked = 0;
            Action<PasswordContext> cancel = dialog => asked++;
            events.GetEvent<ShowPasswordDialogRequestedEvent>().Subscribe(cancel, keepSubscriberReferenceAlive: true);
            try
            {
                var validator = new CpsInternalInstances().PasswordValidator;
                var radio = new PCRDeviceInfo { SerialNumber = "VR00000001", PasswordStatus = new PasswordStatus { Policy = PasswordPolicy.User } };

                Assert.False(validator.ValidatePassword(new PasswordContext { Operation = UserOperationType.Read, Device = radio }));
                Assert.False(validator.ValidatePassword(new PasswordContext { Operation = UserOperationType.Read, Device = radio }));
                Assert.Equal(2, asked);
            }
            finally
            {
                events.GetEvent<ShowPasswordDialogRequestedEvent>().Unsubscribe(cancel);
            }
        }
    }
}
