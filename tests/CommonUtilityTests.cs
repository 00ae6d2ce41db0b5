/*
 * Exercises the shared utility library: CSV and Excel files written and read back, a privacy key
 * taken from sync data and written back into it, the layout of the system access key, the matrix
 * repeater upgrade check on PSDT versions, and the rule for key values. Each test builds its own
 * input in memory. The tests that touch disk use a temporary path and delete it in a finally
 * block, so a failed assertion leaves no file behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CommonUtility;
using CommonUtility.SystemAccessKey;
using Newtonsoft.Json.Linq;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.Common.CommonUtility.ExcelFile;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Xunit;

namespace Tests
{
    public class CommonUtilityTests
    {
        [Fact]
        public void CsvFileRoundTripKeepsHeadersAliasesAndQuotedValues()
        {
            // GetTempFileName creates the file at once, so the finally block deletes it whether
            // the export, the read or an assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                // The first value holds a comma and quotes, and the second has a leading space.
                // The reads below expect both back exactly, with quotes, comma and space kept.
                new CsvFile().ExportToCSV(path, new List<string> { "Name", "Id" },
                    new List<List<string>> { new List<string> { "Zone, \"A\"", " 7" }, new List<string> { "B", "8" } },
                    new List<string> { "Alias Name", "Alias Id" });

                var csv = new CsvFile();
                csv.Populate(path, true, true);

                Assert.Equal(new[] { "Name", "Id" }, csv.Headers);
                // The alias row passed last to ExportToCSV comes back as HeaderAlias, separate
                // from Headers, and is not counted among the two records.
                Assert.Equal(new[] { "Alias Name", "Alias Id" }, csv.HeaderAlias);
                Assert.Equal(2, csv.RecordCount);
                Assert.Equal("Zone, \"A\"", csv[0, "Name"]);
                // A cell can be read by column index as well as by header name; column 1 here is
                // Id.
                Assert.Equal(" 7", csv[0, 1]);
                Assert.Equal("8", csv[1, "Id"]);
                // A header name that does not exist gives null rather than an exception.
                Assert.Null(csv[1, "Zone"]);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ExcelExportReadsBackAsCsv()
        {
            // The .xlsx name here and the .xls name in the next test are the only difference
            // between the two export tests.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                var excel = new ExcelFile();
                excel.ExportToExcel(path, new List<string> { "Name", "Id" },
                    new List<List<string>> { new List<string> { "Zone 1", "7" } });

                // Excel2Csv reads the workbook into a CsvFile, so both formats are checked through
                // the same Headers and Records accessors.
                CsvFile csv = excel.Excel2Csv(path, true, false);

                Assert.Equal(new[] { "Name", "Id" }, csv.Headers);
                Assert.Equal(new[] { "Zone 1", "7" }, csv.Records[0].Fields);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ExcelExportOfManyRecordsToXlsReadsBack()
        {
            // More rows than the 4000 cell styles an .xls workbook can hold.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
            try
            {
                var records = new List<List<string>>();
                // This writes 4100 rows, indexes 0 to 4099. The last one is checked so that a row
                // dropped past the style limit would show.
                for (int i = 0; i < 4100; i++)
                {
                    records.Add(new List<string> { "Zone " + i, i.ToString() });
                }

                var excel = new ExcelFile();
                excel.ExportToExcel(path, new List<string> { "Name", "Id" }, records);

                CsvFile csv = excel.Excel2Csv(path, true, false);

                Assert.Equal(4100, csv.RecordCount);
                Assert.Equal(new[] { "Zone 4099", "4099" }, csv.Records[4099].Fields);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MnisPrivacyKeySyncRecordLoadsWithoutValueAndTakesTheNewKey()
        {
            // A key record as sync data holds it: Id, Alias and a Value field that is null.
            var record = new List<SyncData_FieldItem>
            {
                new SyncData_FieldItem("Id", 3), new SyncData_FieldItem("Alias", "Old"), new SyncData_FieldItem("Value", null),
            };
            // The record is nested as Key inside an MNISMatrixPrivacyKeys field, under the
            // PCRKeySets entry of a single sync record.
            var keySet = new SyncData_FieldItem("MNISMatrixPrivacyKeys", new List<SyncData_FieldItem> { new SyncData_FieldItem("Key", record) });
            var configuration = new ConfigurationExtention
            {
                SyncRecords = new Dictionary<Guid, SyncDataSourceOfRecord>
                {
                    [Guid.NewGuid()] = new SyncDataSourceOfRecord
                    {
                        BLLSyncData = new Dictionary<SyncDataTypes, List<SyncData_FieldItem>> { [SyncDataTypes.PCRKeySets] = new List<SyncData_FieldItem> { keySet } },
                    },
                },
            };
            var utility = new KeyCommonUtility();

            PCRKeyData keys = utility.LoadDataFromSyncRecords(configuration);
            MatrixPrivacyKey key = Assert.Single(keys.PrivacyKeys);
            Assert.Null(key.Value);

            key.Alias = "New";
            // 0xABCDEF is 11259375 in decimal; Update writes it back as the upper-case hex text
            // ABCDEF, with no prefix.
            key.Value = 0xABCDEF;
            // Update writes into the very field items it loaded from, which is why the original
            // list is checked below: index 1 is Alias and index 2 is Value.
            utility.Update(keys, configuration);

            Assert.Equal("New", record[1].FieldValue);
            Assert.Equal("ABCDEF", record[2].FieldValue);
        }

        [Fact]
        public void SystemAccessKeyCarriesVersionUuidAndRandomKey()
        {
            string key = SystemAccessKeyGenerator.Generate("4f1c2b7e-0000-4000-8000-000000000001");

            // The key is Base64 of UTF-8 JSON with a header object and a data object.
            JObject json = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(key)));
            Assert.Equal(1, (int)json["header"]["version"]);
            Assert.Equal("4f1c2b7e-0000-4000-8000-000000000001", (string)json["data"]["uuid"]);
            // The key inside data is checked only by its length, 64 characters.
            Assert.Equal(64, ((string)json["data"]["key"]).Length);
        }

        private static PcrMemoryImage Psdt(bool remote, string version, string layout)
        {
            // PSDT text: version fields are the hex pairs at 30, 32 and 34, the partition layout the pair at 66.
            string text = new string('0', 30) + version + new string('0', 30) + layout;
            return new PcrMemoryImage { RemoteImage = remote, FileType = RadioImage.UpdateFileType.CommonLayout, fileData = Encoding.ASCII.GetBytes(text) };
        }

        [Fact]
        public void MatrixRepeaterUpgradeNeedsMatchingRxTxPsdtVersions()
        {
            var update = new UpdateDeviceData();
            update.MemoryImages.Add(Psdt(true, "020801", "05"));
            update.MemoryImages.Add(Psdt(false, "020802", "05"));
            // The two images differ only in the last version pair, 01 against 02, and share layout
            // 05; that mismatch alone makes the verifier reject the pair.
            var pair = new PsdtPair(update);
            var verifier = new MatrixRepeaterUpgradeVerifier();

            var ex = Assert.Throws<LegacyCommonException>(() => verifier.Verify(16, "R02.09.00.00", "R02.10.00.00", pair));
            Assert.Contains("110184", ex.Message);
            // A PsdtPair built from an update with no memory images passes the same versions
            // without an exception.
            verifier.Verify(16, "R02.09.00.00", "R02.10.00.00", new PsdtPair(new UpdateDeviceData()));
        }

        [Fact]
        public void RasKeyValueMustBeSixToTwentyFourAllowedCharacters()
        {
            // Key_01 has six characters including an underscore and passes. Key 01 fails for its
            // space, and Key1 fails for having only four characters.
            Assert.True(PcrKeyCommonUtil.IsRASKeyValueValid("Key_01"));
            Assert.False(PcrKeyCommonUtil.IsRASKeyValueValid("Key 01"));
            Assert.False(PcrKeyCommonUtil.IsRASKeyValueValid("Key1"));
        }
    }
}
