/*
 * Tests for the PCR line's UI validation: the SAC record and template column edits, the add radio
 * dialog, device validation for a write job, new radio checks, codeplug trimming, alias column
 * editing, the schedule job dialog and the template apply precheck. Several tests first set the
 * static RuntimeInfo values (PACIdentifier, OperationMode, ActiveDataContext), so those settings
 * are shared between tests and each test sets the ones it relies on. A refusal shows up in one of
 * three ways: a LegacyCommonException whose ErrorCode is checked, an error property on the edited
 * object, or an out error string.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The PCR UI validation (093) as the managed system editor, the add radio dialog and the job
    /// validation use it.
    /// </summary>
    public class PcrUiValidationTests
    {
        /// <summary>
        /// Clearing the DeviceID cell of a SAC record passes null as the new value, and the test
        /// expects the null-or-empty error code, not a silent clear.
        /// </summary>
        [Fact]
        public void SacRecordDeviceIdCannotBeCleared()
        {
            var service = PcruiValidaionService.GetInstance(null);

            var refused = Assert.Throws<LegacyCommonException>(() =>
                service.ValidateWhenEditSACRecordColumn(new PCRManageSystemSACInfo(), "DeviceID", null, out _));

            Assert.Equal((int)CommonErrorCode.NullOrEmptyValue, refused.ErrorCode);
        }

        /// <summary>The add radio dialog validates the property that the user changed.</summary>
        private static PCRRadio EditInAddRadioDialog(PCRRadio radio, string propertyName)
        {
            // The PCR identifier is set on every call because RuntimeInfo is static and other
            // tests may leave a different line in it.
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            // The event arguments name the property the user changed, as the dialog's change
            // notification would, and the validator records its result on the radio's matching
            // error property, which the callers read back.
            new AddPcrRadioContextValidator().Validate(radio, new PropertyChangedEventArgs(propertyName));
            return radio;
        }

        [Fact]
        public void TheAddRadioDialogRefusesAnAliasLongerThanTheRadioKeeps()
        {
            // A 17-character alias gets the invalid alias error while 16 characters gives an empty
            // error, so the test fixes the accepted maximum at 16.
            Assert.Equal(Resources.Error_InvalidRadioAlias, EditInAddRadioDialog(new PCRRadio { RadioAlias = new string('A', 17) }, nameof(PCRRadio.RadioAlias)).RadioAliasError);
            Assert.Empty(EditInAddRadioDialog(new PCRRadio { RadioAlias = new string('A', 16) }, nameof(PCRRadio.RadioAlias)).RadioAliasError);
        }

        [Fact]
        public void TheAddRadioDialogRefusesABroadcastSubscriberIpWithoutBluetooth()
        {
            // The same address ending in 255 is refused without Bluetooth and accepted with
            // BluetoothEnable set, so the flag alone changes the outcome.
            Assert.Equal(Resources.SubIP_RadioIpFormat, EditInAddRadioDialog(new PCRRadio { SubscriberIP = "10.1.2.255" }, nameof(PCRRadio.SubscriberIP)).RadioIPError);
            Assert.Empty(EditInAddRadioDialog(new PCRRadio { SubscriberIP = "10.1.2.255", BluetoothEnable = true }, nameof(PCRRadio.SubscriberIP)).RadioIPError);
        }

        [Fact]
        public void TheAddRadioDialogRefusesAPortOutsideThePortNumbers()
        {
            // 65536 is one past 65535, the largest port number, while a radio whose port was never
            // set is expected to get the empty-port error instead of the range error.
            Assert.Equal(Resources.RadioPort_RangeError, EditInAddRadioDialog(new PCRRadio { SubscriberPort = 65536 }, nameof(PCRRadio.SubscriberPort)).RadioPortError);
            Assert.Equal(Resources.RadioPort_Cannot_Empty, EditInAddRadioDialog(new PCRRadio(), nameof(PCRRadio.SubscriberPort)).RadioPortError);
        }

        [Fact]
        public void AJobForAKnownRadioStopsAtTheFieldsThatFailTheirRules()
        {
            // The radio is known by serial number and Ready, and its codeplug has an alias and an
            // IP but a CAI of 0.
            var radio = new MatrixRadio
            {
                SerialNumber = "123ABC4567",
                RadioStatus = (int)RadioStatus.Ready,
                WorkingCodeplug = new MatrixCodeplug { RadioAlias = "Radio 1", CAI = 0, SubscriberIP = "12.0.0.1" }
            };

            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            var refused = Assert.Throws<LegacyCommonException>(() => ValidationServiceFactory.Instance.RadioValidationService
                .ValidateDevice(radio, JobType.WRITE, false, false, TransportPreference.Wired, false, false, out _, out _));

            Assert.Equal((int)CommonErrorCode.DataCouldNotbeNullOrEmpty, refused.ErrorCode);
            // Exactly one parameter, CAI, is named, so the alias and subscriber IP pass their
            // rules and only the zero CAI stops the job.
            Assert.Equal(new[] { "CAI" }, refused.CommonExceptionData.Paramters);
        }

        [Fact]
        public void ANewRadioWithoutIdentityIsValidButItsSerialNumberIsNeeded()
        {
            var service = PcruiValidaionService.GetInstance(null);

            // A serial number alone is enough, and the error string is passed as the assertion
            // message so that a failure shows the reason.
            Assert.True(service.ValidateNewRadio(new PCRRadio { SerialNumber = "123ABC4567" }, out string error), error);
            // An alias without a serial number fails, and the error is the blank serial number
            // message.
            Assert.False(service.ValidateNewRadio(new PCRRadio { RadioAlias = "Radio 1" }, out error));
            Assert.Equal(Resources.Validator_SerialNumberBlank, error);
        }

        [Fact]
        public void AnImportedRadiosCodeplugIsTrimmedBeforeItsFieldsAreValidated()
        {
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            RuntimeInfo.OperationMode = OperationMode.MainApp;
            ServerAccessor.SetInteraction(null);
            var codeplug = new MatrixCodeplug { RadioAlias = " Radio 1 ", SubscriberIP = "10.0.0.1 " };

            // Trimming changes the codeplug in place, removing the spaces on both sides of the
            // alias and after the IP.
            LocalServiceProxy.GetInstance().LocalService.TrimCodeplug(codeplug);

            Assert.Equal("Radio 1", codeplug.RadioAlias);
            Assert.Equal("10.0.0.1", codeplug.SubscriberIP);
        }

        /// <summary>
        /// Editing the alias column of the radio whose configuration was read: a changed alias is
        /// taken into the local radio, one longer than the radio keeps is refused with its error.
        /// </summary>
        [Fact]
        public void EditingTheRadioAliasColumnTakesAValidAliasAndRefusesATooLongOne()
        {
            RuntimeInfo.PACIdentifier = PACIdentifier.PCR;
            RuntimeInfo.OperationMode = OperationMode.MainApp;
            ServerAccessor.SetInteraction(null);
            var read = new MatrixRadio { SerialNumber = "123ABC4567", WorkingCodeplug = new MatrixCodeplug { RadioAlias = "Radio 1" } };
            // The active context marks the configuration as loaded from the radio with the read
            // radio, and the listed radio shares its serial number; the context is reset to null
            // at the end so later tests don't see it.
            RuntimeInfo.ActiveDataContext = new Pritatro.CommonCPS.RadioManagement.UIModels.Configuration { IsLoadedByRadio = true, Radio = read };
            var radio = new PCRRadio { SerialNumber = read.SerialNumber, RadioAlias = "Radio 1" };
            var localService = LocalServiceProxy.GetInstance().LocalService;

            // The alias comes back without its surrounding spaces, so the column edit trims the
            // new value before taking it.
            RadioBase edited = localService.EditRadioColumn(radio, " Radio 2 ", nameof(RadioBase.RadioAlias), false, out string error);
            Assert.Equal("Radio 2", edited.RadioAlias);
            // A refused edit returns null instead of a radio and puts the refusal message in the
            // out error.
            Assert.Null(localService.EditRadioColumn(radio, new string('A', 17), nameof(RadioBase.RadioAlias), false, out error));
            Assert.Equal(Resources.Error_InvalidRadioAlias, error);
            RuntimeInfo.ActiveDataContext = null;
        }

        /// <summary>
        /// Clearing the name cell of a template: the cleared (null) name is refused as an empty
        /// name and never passed on as the template's new name.
        /// </summary>
        [Fact]
        public void ClearingATemplateNameIsRefusedAsAnEmptyName()
        {
            var service = PcruiValidaionService.GetInstance(null);

            // A null new value for the Name column is expected to be refused with the
            // template-name-empty code.
            var refused = Assert.Throws<LegacyCommonException>(() =>
                service.ValidateWhenEditTemplateColumn(new PCRTemplate(), null, "Name", out _, out _));

            Assert.Equal((int)CommonErrorCode.TemplateNameEmpty, refused.ErrorCode);
        }

        /// <summary>
        /// The schedule job dialog: a deferral count that is not a number stays refused when the
        /// start and end are typed afterwards, so the job cannot be scheduled with it.
        /// </summary>
        [Fact]
        public void AnInvalidDeferralCountStaysRefusedWhenTheDatesAreTypedAfterIt()
        {
            // Both times lie in the future, one and two days ahead, so the date fields have no
            // error of their own.
            var start = DateTime.Now.AddDays(1);
            var end = DateTime.Now.AddDays(2);
            var context = new ScheduleJobContext { SelectedTimeZoneInfo = TimeZoneInfo.Local, Validator = new ScheduleJobContextValidator() };

            // The deferral count is set before the times and dates, so the test checks that typing
            // the dates afterwards leaves the deferral error in place.
            context.UIUserDefersAllowed = "three";
            // All four strings use the same current culture, with "HH:mm" for times and the short
            // date pattern "d" for dates.
            context.StartAfterTime = start.ToString("HH:mm", CultureInfo.CurrentCulture);
            context.StartAfterDate = start.ToString("d", CultureInfo.CurrentCulture);
            context.EndBeforeTime = end.ToString("HH:mm", CultureInfo.CurrentCulture);
            context.EndBeforeDate = end.ToString("d", CultureInfo.CurrentCulture);

            Assert.Null(context.StartAfterDateError);
            Assert.Null(context.EndBeforeDateError);
            // The expected message is two resources joined by a line break.
            Assert.Equal(Resources.RM_Invalid_Deferment_Number + Environment.NewLine + Resources.RM_Deferment_Number_Hint, context.UserDefersAllowedError);
            // HasError is true from the deferral error alone, since both date errors are null.
            Assert.True(context.HasError());
        }

        /// <summary>
        /// The apply job's precheck: a radio that already works with the template refuses it
        /// again, so the job records the radio as failed instead of applying.
        /// </summary>
        [Fact]
        public void ATemplateIsNotAppliedToARadioThatAlreadyWorksWithIt()
        {
            var template = new MatrixTemplate { Uuid = Guid.NewGuid() };
            var radio = new MatrixRadio { RadioStatus = 1, Timestamp = new byte[] { 1 }, WorkingCodeplug = new MatrixCodeplug { TemplateUuid = template.Uuid, Timestamp = new byte[] { 2 } } };
            // The listed radio's timestamps, 1 and 2, equal those of the stored radio and its
            // codeplug, so the refusal can only come from the codeplug already carrying this
            // template's UUID.
            var listed = new PCRRadio { RadioTimestamp = new byte[] { 1 }, CodeplugTimestamp = new byte[] { 2 } };

            // The template's own UUID is passed as the target, and the precheck returns false with
            // a non-empty error.
            bool goesAhead = new PcrTemplateService(null, null).PrecheckForApplyTemplate(template, radio, CommandType.ApplyTemplate, template.Uuid, listed, out string error);

            Assert.False(goesAhead);
            Assert.NotEmpty(error);
        }
    }
}
