/*
 * Returns a fixed target-model string for model numbers in series "90" or "06" as tested by
 * ModelSeriesChecker, checking "90" first; any other number, including null or empty, gives null.
 */
namespace CommonUtility
{
    public static class PcrTargetModelProvider
    {
        public static string GetTargetModel(string modelNumber)
        {
            if (ModelSeriesChecker.DoesModelBelongToModelSeries(modelNumber, "90"))
            {
                return "mkz_sdm660_64";
            }

            if (ModelSeriesChecker.DoesModelBelongToModelSeries(modelNumber, "06"))
            {
                return "rjg_omapl138";
            }

            return null;
        }
    }
}
