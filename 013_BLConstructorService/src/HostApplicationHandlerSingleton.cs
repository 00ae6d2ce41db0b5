/*
 * Stores the host application's license IDs in ModelTieringApp's static CurAppLicenses for all
 * later readers.
 */
using System.Collections.Generic;
using BL.Constructor.ModelTiering;

namespace BL.Constructor.Service
{
    public static class HostApplicationHandlerSingleton
    {
        public static void SetApplicationLicenses(IList<string> appLicensesID)
        {
            ModelTieringApp.CurAppLicenses = appLicensesID;
        }
    }
}
