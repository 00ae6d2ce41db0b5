namespace GeneralError
{
    public static class GeneralErrorHelper
    {
        /// <summary>
        /// Throws a GeneralException with the code when the parameter is null.
        /// </summary>
        public static void CheckIfParameterIsNull(object parameter, GeneralErrorCode errorCode)
        {
            if (parameter == null)
            {
                throw new GeneralException(errorCode);
            }
        }
    }
}
