using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.Global
{
    /// <summary>
    /// Target models of PCR firmware packages (the ones CommonUtility.PcrTargetModelProvider gives
    /// for the model series); their package names are shown adjusted in Radio Central.
    /// </summary>
    public static class CloudFirmwareTargetModels
    {
        private static readonly string[] PcrTargetModels = { "mkz_sdm660_64", "rjg_omapl138" };

        public static bool IsPcrTargetModel(string targetModel)
        {
            return PcrTargetModels.Contains(targetModel);
        }
    }
}
