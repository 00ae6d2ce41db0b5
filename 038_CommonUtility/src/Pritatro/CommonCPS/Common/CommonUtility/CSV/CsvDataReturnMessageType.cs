namespace Pritatro.CommonCPS.Common.CommonUtility.CSV
{
    /// <summary>
    /// The kinds of message that checking imported CSV data collects in CsvData.ValidateMessages.
    /// </summary>
    public enum CsvDataReturnMessageType
    {
        MissingRequiredHeadingError,
        FieldMissmatchError,
        MissingRequiredFieldError,
        InvalidBooleanValue,
        MissingIdentifier,
        // The names the contact schema's parser (103 ContactImportExportUtility) gives the same
        // kinds that the import's check (082 ImportFileToSetCommandBase) reads.
        ColumnExceedHeaderCount = FieldMissmatchError,
        MissingPrimaryField = MissingRequiredHeadingError,
        MissingPrimaryFieldValue = MissingIdentifier,
        InvalidFieldValue = InvalidBooleanValue,
        MissingField = MissingRequiredFieldError
    }
}
