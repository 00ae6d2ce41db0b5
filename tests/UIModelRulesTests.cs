/*
 * Checks rules that the UI models enforce in their own code. A recording validator logs each
 * validation call, a migration container derives status and truncated percentage from a job
 * container, a WiFi model clears its password for an open encryption mode, and a device summary
 * adds the PBA update bit to its change indicator.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using JobContainer = Pritatro.CommonCPS.RadioManagement.UIModels.JobContainer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Rules the desktop's UI models (103, files M-Z) enforce through their own code.
    /// </summary>
    public class UIModelRulesTests
    {
        /// <summary>
        /// Logs "&lt;record&gt;" when Validate gets null event args (a whole-record check) and
        /// otherwise the changed property's name.
        /// </summary>
        private sealed class RecordingValidator : IUIModelValidate
        {
            public List<string> Calls { get; } = new List<string>();

            public void Validate(UIModelBase uiModel, PropertyChangedEventArgs e)
            {
                Calls.Add(e == null ? "<record>" : e.PropertyName);
            }
        }

        [Fact]
        public void AttachedValidatorChecksTheWholeRecordThenEveryChangedProperty()
        {
            var validator = new RecordingValidator();

            var password = new PasswordModel(validator, "old");
            password.PasswordValue = "new";

            // Constructing with the validator gives one whole-record check, and a single
            // PasswordValue change gives two calls for that property; the exact sequence is
            // asserted.
            Assert.Equal(new[] { "<record>", "PasswordValue", "PasswordValue" }, validator.Calls);
        }

        [Fact]
        public void MigrationContainerTakesStatusAndRoundedDownProgressFromItsJobContainer()
        {
            // 2 of 3 completed is 66.67 percent, shown as 66, with status IN_PROGRESS.
            var container = new JobContainer { TotalCount = 3, ItemsCompleted = 2 };

            var migration = new MigrationJobContainer(container);
            Assert.Equal(ContainerStatus.IN_PROGRESS, migration.Status);
            Assert.Equal(66, migration.ProgressPercentage);

            container.ItemsCompleted = 3;
            // Status and progress are taken again by calling SetJobContainer; with 3 of 3
            // completed they become COMPLETE and 100.
            migration.SetJobContainer(container);
            Assert.Equal(ContainerStatus.COMPLETE, migration.Status);
            Assert.Equal(100, migration.ProgressPercentage);
        }

        [Fact]
        public void ChoosingAnOpenWiFiEncryptionClearsThePassword()
        {
            var wifi = new WiFi { Password = "secret" };
            string wpa = WiFiEncryptionModeUtility.GetEnumDescription(WiFiEncryptionMode.Wpa_Wpa2Psk);
            string open = WiFiEncryptionModeUtility.GetEnumDescription(WiFiEncryptionMode.Enhanced_Open);
            // The encryption is set through its description string, which must be one of the
            // choices offered.
            Assert.Contains(open, WiFiEncryptionModeUtility.LoadEncryptions);

            wifi.MkzEncryption = wpa;
            Assert.Equal("secret", wifi.Password);

            // A WPA mode keeps the password, while the open mode resets it to an empty string.
            wifi.MkzEncryption = open;
            Assert.Equal(string.Empty, wifi.Password);
        }

        [Fact]
        public void PbaRadioWithChangedConfigurationShowsThePbaUpdateBit()
        {
            // A codeplug change on a radio with a PBA and differing version stamps gets the
            // PBAUpdate bit OR-ed into its indicator.
            var summary = new CommonRadioSummaryDTO
            {
                ChangeIndicator = (int)RadioChangeIndicator.Codeplug,
                IsHasPba = true,
                OriginalConfigurationVersionStamp = 1,
                CurrentConfigurationVersionStamp = 2,
            };
            var radio = new CommonUIDevice(summary);
            Assert.Equal((int)(RadioChangeIndicator.Codeplug | RadioChangeIndicator.PBAUpdate), radio.UIChangeIndicator);

            // The same device is read again after the summary changes, and without a PBA the
            // indicator becomes -1.
            summary.IsHasPba = false;
            Assert.Equal(-1, radio.UIChangeIndicator);
        }
    }
}
