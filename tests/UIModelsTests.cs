/*
 * Exercises the desktop client's UI models directly: each test builds a model or context object,
 * drives it through its properties, methods or commands, and asserts the resulting state. No test
 * shares state with another, since every fact creates its own keys, contexts, CSV files and dialog
 * view models. The dialogs get a fresh EventAggregator and null as their second argument. The CSV
 * tests deserialize or load a schema before parsing, and each file holds a header row and a
 * display-name row before the data rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using ASK.Interface;
using Microsoft.Practices.Prism.Events;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.ConfigurationEditor;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor;
using Pritatro.CommonCPS.RadioManagement.UIModels.CopyPaste;
using Pritatro.CommonCPS.RadioManagement.UIModels.CPS.RadioIdentity;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs of the desktop client's UI models (103) that run without WPF.
    /// </summary>
    public class UIModelsTests
    {
        [Fact]
        public void EditingAStoredKeyKeepsItsValueHiddenUntilANewOneIsTyped()
        {
            // A key built from a stored record that has no key value shows the fixed
            // eight-asterisk mask rather than any value.
            var stored = new SymmetricKey(new MatrixSymmetricKey { Uuid = Guid.NewGuid(), Id = 7, Alias = "Ops" });
            Assert.Equal("********", stored.KeyValueMask);

            // Both trailing arguments are null, and the edit context still copies the id and alias
            // into OldKey.
            var edit = new EditSymmetricKeyContext(stored, null, null);
            Assert.Equal(7, edit.OldKey.KeyID);
            Assert.Equal("Ops", edit.OldKey.Alias);
            // The copy to edit carries no value: its mask says the stored one is kept.
            Assert.Equal("********", edit.NewKey.KeyValueMask);
            Assert.True(string.IsNullOrEmpty(edit.NewKey.KeyValue));

            // Typing into the mask replaces it: the text is stored upper-cased as the key value
            // and the mask then shows that value, so 'a1b2' reads back as 'A1B2' on both
            // properties.
            edit.NewKey.KeyValueMask = "a1b2";
            Assert.Equal("A1B2", edit.NewKey.KeyValue);
            Assert.Equal("A1B2", edit.NewKey.KeyValueMask);
        }

        [Fact]
        public void APasteReportsEachFailureOnce()
        {
            // A set needs only a summary with a UUID to be reported against.
            var set = new Set(new RecordSummary { UUID = Guid.NewGuid().ToString() });
            var context = new PasteContext();

            // Reporting 'Alias' twice for the same set must give one status, so the collection
            // ends with two entries, not three.
            context.Statuses.FieldNotFound(set, "Alias");
            context.Statuses.FieldNotFound(set, "Alias");
            context.Statuses.FieldNotFound(set, "Color");

            Assert.Equal(new[] { "Alias", "Color" }, context.Statuses.Select(f => f.InvalidValue).OrderBy(v => v));
        }

        [Fact]
        public void ContactCsvRowsAreReadByTheSchema()
        {
            // The Voice field is a CallType group with its own children: its CallID child becomes
            // the column Voice-CallID, while its Delete child appears as the plain column Delete.
            const string schemaXml =
                "<Fields>" +
                "<Field Name=\"ID\" TypeIdentifier=\"Id\" />" +
                "<Field Name=\"Name\" TypeIdentifier=\"Normal\" />" +
                "<Field Name=\"Voice\" TypeIdentifier=\"CallType\">" +
                "<Field Name=\"CallID\" TypeIdentifier=\"Normal\" /><Field Name=\"Delete\" TypeIdentifier=\"Delete\" />" +
                "</Field></Fields>";
            var schema = (ContactImportExportFields)new XmlSerializer(typeof(ContactImportExportFields)).Deserialize(new StringReader(schemaXml));
            Assert.Equal(new[] { "ID", "Name", "Voice-CallID", "Delete" }, ContactImportExportUtility.GetFieldNames(schema));

            var csv = new CsvFile();
            // Header row, then the row of display names, then the contacts.
            csv.Populate(true, true, "ID,Name,Voice-CallID,Delete\r\nID,Name,Call ID,Delete\r\n12,Dispatch,4001,true\r\n,NoId,4002,false\r\n");
            // Columns are matched by header name against the schema; the second data row has an
            // empty ID.
            CsvData rows = ContactImportExportUtility.ParseCsvDataBySchema(csv, schema);

            // The row without an ID is left out.
            CsvField row = Assert.Single(rows);
            // The Id field is the row's primary field.
            Assert.Equal("12", row.GetPrimaryField().Value);
            // The CallType group becomes one sub-field holding CallID, and the Delete column's
            // 'true' sets its IsDelete flag instead of adding a child.
            CsvField voice = row.Fields.Single(f => f.IsSubField);
            Assert.Equal("4001", voice.Fields.Single().Value);
            Assert.True(voice.IsDelete);
        }

        [Fact]
        public void TheContactSetsColumnsComeFromTheShippedSchema()
        {
            // The headers are built from the schema that ships with the application, joined by the
            // '-' separator passed here.
            ContactImportExportFields schema = ContactImportExportUtility.LoadCsvSchemaPCR();
            string[] headers = ContactImportExportUtility.GetFieldNames(schema, true, "-");
            Assert.Equal("ContactName", headers[0]);

            // A file with the export's headers (then its row of display names) reads back with no
            // column missing.
            string row = string.Join(",", headers.Select(h => h == "ContactName" ? "Dispatch" : h == "DigitalCalls-DU_CALLALIAS" ? "Call1" : ""));
            var csv = new CsvFile();
            // The headers are written twice because the second row is read as display names, as in
            // the previous CSV test.
            csv.Populate(true, true, string.Join(",", headers) + "\r\n" + string.Join(",", headers) + "\r\n" + row + "\r\n");
            CsvData rows = ContactImportExportUtility.ParseCsvDataBySchema(csv, schema);

            // No validation message means each schema column was found among the headers.
            Assert.Empty(rows.ValidateMessages);
            CsvField contact = Assert.Single(rows);
            Assert.Equal("Dispatch", contact.GetPrimaryField().Value);
            // A sub-field is reached by group name, then by child name, matching the hyphenated
            // header 'DigitalCalls-DU_CALLALIAS'.
            Assert.Equal("Call1", contact.Fields.Single(f => f.Name == "DigitalCalls").Fields.Single(f => f.Name == "DU_CALLALIAS").Value);
        }

        [Fact]
        public void ANewProfileShowsEveryDialog()
        {
            // The lookup for a write operation is expected to return true with no prior setup.
            Assert.True(DialogVisibility.GetDialogVisibilitySetting(UserOperationType.Write));
        }

        [Fact]
        public void TheRadiosFourIpPartsBecomeOneIdentityField()
        {
            // The identity fields list the four numbered IP parts but not the combined name, so a
            // read requests each part.
            var identity = new RadioIdentityFields(null);
            Assert.Contains("NETSET_RDIPADDR3", identity.PbaFields);
            Assert.DoesNotContain("NETSET_RDIPADDR", identity.PbaFields);

            var read = new Dictionary<string, string>
            {
                { "NETSET_RDIPADDR0", "10" }, { "NETSET_RDIPADDR1", "0" }, { "NETSET_RDIPADDR2", "0" }, { "NETSET_RDIPADDR3", "5" },
            };
            identity.CombineRadioIpField(read);

            Assert.Equal("10.0.0.5", Assert.Single(read).Value);
        }

        [Fact]
        public void TickingAllVoiceAnnouncementsAfterOneRowListsEachOnce()
        {
            var first = new VoiceAnnouncement();
            var second = new VoiceAnnouncement();
            var context = new AddVAContext
            {
                VACollection = new ObservableCollection<VoiceAnnouncement> { first, second },
                SelectedVAs = new ObservableCollection<VoiceAnnouncement>(),
            };
            // The dialog works on the context's own collections, so the test reads the selection
            // back from the context.
            var dialog = new SelectVoiceAnnouncementsViewModel(new EventAggregator(), null, context);

            // The row's box was unticked before, then the header box sends its IsChecked.
            dialog.FieldCheckChangedCommand.Execute(new object[] { first, false });
            // Select-all with true adds every row in collection order, and the earlier row event
            // must not leave the first item in the list twice.
            dialog.SelectedAllCheckChangedCommand.Execute(true);

            Assert.Equal(new[] { first, second }, context.SelectedVAs);
        }

        [Fact]
        public void SelectAllAfterCheckingOneSensorFileSelectsEachFileOnce()
        {
            var first = new BluetoothSensorFile();
            var second = new BluetoothSensorFile();
            var context = new AddBSContext
            {
                SelectedBSs = new ObservableCollection<BluetoothSensorFile>(),
                BSCollection = new ObservableCollection<BluetoothSensorFile> { first, second },
            };
            // The same select-all sequence as the voice announcement test, run on the sensor file
            // dialog.
            var dialog = new Pritatro.CommonCPS.RadioManagement.Set.SelectBluetoothSensorFilesViewModel(new EventAggregator(), null, context);

            dialog.FieldCheckChangedCommand.Execute(new object[] { first, false });
            dialog.SelectedAllCheckChangedCommand.Execute(true);

            // Each selected file becomes one record when the sets are added.
            Assert.Equal(new[] { first, second }, context.SelectedBSs);
        }

        [Fact]
        public void ChoosingAKeyTypeThatHasNoSystemKeyLeavesNoKeySelected()
        {
            // An empty key list means no key can match whichever type is chosen.
            var context = new UpdateRadioContext { AllSystemKeys = new ObservableCollection<ISystemKeyData>() };

            // Setting the key type filters SystemKeysByType and clears the selected key when
            // nothing matches.
            context.SelectedkeyType = KeyType.OTARKeyType;

            Assert.Empty(context.SystemKeysByType);
            Assert.Null(context.SelectSystemKeyData);
        }

        [Fact]
        public void TheLowerDigitalFirmwareVersionIsListedFirst()
        {
            var firmwares = new List<Firmware>
            {
                new Firmware(new TELTERAFirmwareSummary { PackageVersion = "R18.82.36" }),
                new Firmware(new TELTERAFirmwareSummary { PackageVersion = "H18.80.36" }),
            };

            // Version reads back the PackageVersion given to each summary, and the comparison is
            // expected to put H18.80.36 ahead of R18.82.36.
            firmwares.Sort(Firmware.CompareFirmwaresIncludingBundles);

            Assert.Equal(new[] { "H18.80.36", "R18.82.36" }, firmwares.Select(f => f.Version));
        }
    }
}
