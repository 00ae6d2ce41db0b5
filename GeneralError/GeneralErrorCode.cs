namespace GeneralError
{
    /// <summary>
    /// Codes of GeneralException. Nothing in the program shows their numbers, so they are
    /// numbered in order.
    /// </summary>
    public enum GeneralErrorCode
    {
        UtilityError = 1,
        INVALID_PARAMETER,
        CE_INVALID_PARAMETERS,
        CE_INVALID_OPERATION,
        PARAM_ERROR,
        ParameterIsNull,
        BadInputParam,
        InvalidRadioParameter,
        InvalidTypeProvided,
        GeneralCastException,
        FILE_NOT_FOUND,
        NotSupported,
        NotImplemented,
    }
}
