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
        ColumnExceedHeaderCount,
        MissingPrimaryField,
        MissingPrimaryFieldValue,
        InvalidFieldValue,
        MissingField
    }
}
