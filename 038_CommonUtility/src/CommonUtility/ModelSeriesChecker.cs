/*
 * Checks whether a model number, ignoring its first character, starts with a series code, so
 * "A90X" with "90" gives true; null or empty gives false.
 */
namespace CommonUtility
{
    public static class ModelSeriesChecker
    {
        public static bool DoesModelBelongToModelSeries(string modelNumber, string modelSeriesCode)
        {
            return !string.IsNullOrEmpty(modelNumber) && modelNumber.Substring(1).StartsWith(modelSeriesCode);
        }
    }
}
