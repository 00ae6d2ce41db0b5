/*
 * Loads the contact CSV schema from an XML resource embedded in this assembly, then uses it to
 * turn a parsed CSV file into CsvData rows. LoadCsvSchemaPCR caches the deserialized schema in a
 * static field after the first successful load. GetFieldNames and GetFieldNamesByTypeIdentifier
 * flatten the schema tree into header lists. ParseCsvDataBySchema matches each record against the
 * top-level schema fields and builds one CsvField per row, nesting sub-fields for CallType groups.
 * Problems are collected as validation messages on the returned CsvData instead of being thrown.
 */
using Pritatro.CommonCPS.Common.CommonUtility.CSV;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.Common.CommonLib;
using Pritatro.Common.LogUtility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Pritatro.CommonCPS.RadioManagement.UIModels.ConfigurationEditor
{
    public static class ContactImportExportUtility
    {
        /// <summary>
        /// Every caller of LoadCsvSchemaPCR gets this same instance, so changes made to the tree,
        /// including its Parent links, are seen by later callers.
        /// </summary>
        private static ContactImportExportFields _pcrFields { get; set; }
        public static ContactImportExportFields LoadFieldsFrom(string fileName)
        {
            ContactImportExportFields returnValue = null;
            Assembly _assembly = Assembly.GetExecutingAssembly();

            try
            {
                // Takes the first manifest resource whose name contains fileName anywhere in it.
                // First throws InvalidOperationException when nothing matches; the catch below
                // logs and rethrows that exception.
                string resourcePath = _assembly.GetManifestResourceNames().First(name => name.Contains(fileName));
                using (var manifestResource = EmbeddedResourceManager.GetStream(_assembly, resourcePath))
                {
                    // serializer XML data from the embedded xml file
                    XmlSerializer serializer = new XmlSerializer(typeof(ContactImportExportFields));
                    // Deserialization errors also reach the catch below.
                    returnValue = (ContactImportExportFields)serializer.Deserialize(manifestResource);
                }
            }
            catch (Exception ex)
            {
                // The bare throw keeps the original stack trace. A failure therefore never returns
                // null to the caller; it surfaces as the exception.
                LogManager.GetLogger(LoggerName.RMCLoggerName).WriteEventEntry(ex);
                throw;
            }

            return returnValue;
        }
        public static ContactImportExportFields LoadCsvSchemaPCR()
        {
            // Only a successful load is cached. After an exception the field stays null, so the
            // next call tries to load again.
            if (_pcrFields == null)
            {
                _pcrFields = LoadFieldsFrom("PCRContactImportExportFields.xml");
            }
            return _pcrFields;
        }

        /// <summary>
        /// Top-level fields are called with no parent, so their names come out bare, while CallType
        /// children are prefixed. A null schema gives an empty array.
        /// </summary>
        public static string[] GetFieldNames(ContactImportExportFields fields, bool isIncludeCallTypePrefix = true, string fieldNameJoinDelimiter = "-")
        {
            List<string> fieldNames = new List<string>();

            if (fields == null)
            {
                return fieldNames.ToArray();
            }

            foreach (var field in fields.Fields)
            {
                fieldNames.AddRange(field.GetFieldNames(isIncludeCallTypePrefix, fieldNameJoinDelimiter));
            }

            return fieldNames.ToArray();
        }

        /// <summary>
        /// A null schema gives an empty array; otherwise names are gathered from each top-level
        /// field and its descendants, in order.
        /// </summary>
        public static string[] GetFieldNamesByTypeIdentifier(ContactImportExportFields fields, ContactImportExportTypeIdentifier typeIdentifier)
        {
            List<string> fieldNames = new List<string>();

            if (fields == null)
            {
                return fieldNames.ToArray();
            }

            foreach (var field in fields.Fields)
            {
                fieldNames.AddRange(field.GetFieldNamesByTypeIdentifier(typeIdentifier));
            }

            return fieldNames.ToArray();
        }

        /// <summary>
        /// Added to a record's zero-based index when a row is reported. Example: the first record,
        /// at index 0, is reported as row 3.
        /// </summary>
        private const int CsvDataRecordRowStartIndex = 3;
        public static CsvData ParseCsvDataBySchema(CsvFile csvFile, ContactImportExportFields csvSchema)
        {
            if (csvFile == null || csvSchema == null)
            {
                return null;
            }

            CsvData csvData = new CsvData();

            foreach (CsvRecord record in csvFile.Records)
            {
                // The row number comes from searching Records for this record rather than from a
                // loop counter, so each record costs a scan of the list.
                var rowIndex = csvFile.Records.IndexOf(record);
                // Collects one row's fields. It is added to csvData only after the primary-key
                // check at the end of the row.
                CsvField fieldParent = new CsvField { Parent = csvData };
                // A row with more values than headers is reported but still parsed.
                if (record.FieldCount > csvFile.HeaderCount)
                {
                    csvData.AddValidationMessageAsList(CsvDataReturnMessageType.ColumnExceedHeaderCount, CsvDataRecordRowStartIndex + rowIndex, false);
                }

                // Only top-level schema fields are visited here; nested schema fields are read
                // only under a CallType group.
                foreach (var schemaField in csvSchema.Fields)
                {
                    if (schemaField.TypeIdentifier == ContactImportExportTypeIdentifier.Id)
                    {
                        // PrimaryField is set to the Id field's name on every row, even when that
                        // column is missing from the headers.
                        csvData.PrimaryField = schemaField.Name;
                        var fieldIndex = csvFile.Headers.IndexOf(schemaField.Name);
                        if (fieldIndex > -1)
                        {
                            var primaryField = new CsvField
                            {
                                Name = schemaField.Name,
                                Alias = csvFile.HeaderAlias[fieldIndex],
                                Value = record[fieldIndex],
                                Parent = csvData
                            };
                            fieldParent.Fields.Add(primaryField);
                            primaryField.IsPrimaryField = true;
                            // An empty key reports the row and breaks out of the schema loop, so
                            // fields after the Id field are not read for this row. The final
                            // check, which skips rows whose primary value is empty, then drops it.
                            if (string.IsNullOrEmpty(record[fieldIndex]))
                            {
                                csvData.AddValidationMessageAsList(CsvDataReturnMessageType.MissingPrimaryFieldValue, CsvDataRecordRowStartIndex + rowIndex, false);
                                break;
                            }
                        }
                        else
                        {
                            // Recorded once, under the key name, no matter how many rows lack the
                            // column; it bypasses the list helper and writes to ValidateMessages
                            // directly.
                            if (!csvData.ValidateMessages.ContainsKey(CsvDataReturnMessageType.MissingPrimaryField))
                            {
                                csvData.ValidateMessages.Add(CsvDataReturnMessageType.MissingPrimaryField, schemaField.Name);
                            }
                        }
                    }
                    else if (schemaField.TypeIdentifier == ContactImportExportTypeIdentifier.Rename)
                    {
                        var fieldIndex = csvFile.Headers.IndexOf(schemaField.Name);
                        if (fieldIndex > -1)
                        {
                            // The rename value is trimmed. Unlike a Normal field, an absent Rename
                            // column produces no message.
                            fieldParent.RenameValue = record[fieldIndex].Trim();
                        }
                    }
                    else if (schemaField.TypeIdentifier == ContactImportExportTypeIdentifier.Delete)
                    {
                        var fieldIndex = csvFile.Headers.IndexOf(schemaField.Name);
                        if (fieldIndex > -1)
                        {
                            string fieldValue = record[fieldIndex].Trim();
                            // A blank value leaves IsDelete unchanged. Boolean.TryParse accepts
                            // only true or false, ignoring case and surrounding whitespace.
                            // Anything else, such as "yes", is reported and the row is still kept.
                            // Example message: "Delete [4 'yes']" for the record at index 4.
                            if (!string.IsNullOrWhiteSpace(fieldValue))
                            {
                                bool boolValue;
                                if (Boolean.TryParse(fieldValue, out boolValue))
                                {
                                    fieldParent.IsDelete = boolValue;
                                }
                                else
                                {
                                    csvData.AddValidationMessageAsList(CsvDataReturnMessageType.InvalidFieldValue, $"{schemaField.Name} [{rowIndex.ToString()} '{fieldValue}']", false);
                                }
                            }
                        }
                    }
                    // Normal field
                    else if (schemaField.TypeIdentifier == ContactImportExportTypeIdentifier.Normal)
                    {
                        var fieldIndex = csvFile.Headers.IndexOf(schemaField.Name);
                        if (fieldIndex > -1)
                        {
                            var csvField = new CsvField
                            {
                                Name = schemaField.Name,
                                Alias = csvFile.HeaderAlias[fieldIndex],
                                Value = record[fieldIndex],
                                Parent = csvData
                            };
                            fieldParent.Fields.Add(csvField);
                        }
                        else
                        {
                            // Reported on every row that is parsed while the column is absent.
                            csvData.AddValidationMessageAsList(CsvDataReturnMessageType.MissingField, schemaField.Name, false);
                        }
                    }
                    // CallType
                    else if (schemaField.TypeIdentifier == ContactImportExportTypeIdentifier.CallType)
                    {
                        // A CallType group is read only when some header starts with its name plus
                        // "-". Otherwise the whole group is skipped, and its children produce no
                        // MissingField messages. The "-" here is fixed and matches GetFieldNames'
                        // default delimiter.
                        var headerPrefix = csvFile.Headers.FirstOrDefault(x => x.StartsWith(schemaField.Name + "-"));
                        if (headerPrefix != null)
                        {
                            // This sub-field only holds the group's children; it carries no value
                            // or alias of its own.
                            var subField = new CsvField
                            {
                                Name = schemaField.Name,
                                IsSubField = true,
                                Parent = csvData
                            };
                            fieldParent.Fields.Add(subField);
                            foreach (var callTypeSchemaField in schemaField.Children)
                            {
                                // Only Delete and Normal children are handled; children of other
                                // kinds are ignored.
                                if (callTypeSchemaField.TypeIdentifier == ContactImportExportTypeIdentifier.Delete)
                                {
                                    // A Delete child is looked up by its bare name, without the
                                    // group prefix. This matches GetFieldNames, which never
                                    // prefixes Delete fields under a CallType.
                                    var fieldIndex = csvFile.Headers.IndexOf(callTypeSchemaField.Name);
                                    if (fieldIndex > -1)
                                    {
                                        var fieldValue = record.Fields[fieldIndex].Trim();
                                        if (!string.IsNullOrWhiteSpace(fieldValue))
                                        {
                                            bool boolValue;
                                            if (Boolean.TryParse(fieldValue, out boolValue))
                                            {
                                                subField.IsDelete = boolValue;
                                            }
                                            else
                                            {
                                                // Same check as the top-level Delete branch, but the
                                                // row index in the message is written with a "#".
                                                csvData.AddValidationMessageAsList(CsvDataReturnMessageType.InvalidFieldValue, $"{callTypeSchemaField.Name} [#{rowIndex.ToString()} '{fieldValue}']", false);
                                            }
                                        }
                                    }
                                }
                                else if (callTypeSchemaField.TypeIdentifier == ContactImportExportTypeIdentifier.Normal)
                                {
                                    // Normal children are looked up as group name, "-", child
                                    // name, for example "Private-Alias". A missing one is reported
                                    // under the bare child name only.
                                    var fieldIndex = csvFile.Headers.IndexOf(schemaField.Name + "-" + callTypeSchemaField.Name);
                                    if (fieldIndex > -1)
                                    {
                                        var callTypeField = new CsvField
                                        {
                                            Name = callTypeSchemaField.Name,
                                            Alias = csvFile.HeaderAlias[fieldIndex],
                                            Value = record[fieldIndex],
                                            Parent = csvData
                                        };
                                        subField.Fields.Add(callTypeField);
                                    }
                                    else
                                    {
                                        csvData.AddValidationMessageAsList(CsvDataReturnMessageType.MissingField, callTypeSchemaField.Name, false);
                                    }
                                }
                            }
                        }
                    }
                }

                // Rows with no primary field at all, such as when the Id column is absent, are
                // kept, and so are rows with a non-empty key. Rows with an empty key are dropped,
                // but the messages they raised stay on csvData.
                if (fieldParent.GetPrimaryField() == null || !string.IsNullOrEmpty(fieldParent.GetPrimaryField().Value))
                {
                    csvData.Add(fieldParent);
                }
            }

            // Returned even when messages were recorded, so callers must inspect the messages. The
            // method returns null only when either argument is null.
            return csvData;
        }
    }
}
