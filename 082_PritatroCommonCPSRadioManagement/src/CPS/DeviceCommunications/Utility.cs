/*
 * Records the configuration's TLS-PSK state as a parameter on the current performance measurement.
 * The flag is PSKDATA_TLSPSK_FLAG in the first record of the top-level Security record set.
 */
using BL.Core.Interface;
using Pritatro.CommonCPS.RadioManagement.ModelConvertor;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using System;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.DeviceCommunications
{
    public static class Utility
    {
        public static void LogEltazoRadioInfo(Configuration configuration, ICpsInternalInstances cpsInternalInstances, Pritatro.Common.LogUtility.ILog logger)
        {
            try
            {
                // A missing Security record set or first record records nothing at all.
                IRecSet recSet = configuration.BLDocument.Root.GetRecSetOfTopLevel("Security");
                if (recSet != null )
                {
                    // Only the first record is checked.
                    IRecord record = recSet[0];
                    if (record != null)
                    {
                        IListField listField = record.GetChild("PSKDATA_TLSPSK_FLAG") as IListField;
                        if (listField != null)
                        {
                            string pskFlag = listField.Value;
                          
                            // Enabled only when the value equals the SECURE key. Any other value,
                            // or a missing or non-list field, falls through to Disabled.
                            if (pskFlag.Equals(TALVINOR.RadioFeatures.Consts.PSKDATA_TLSPSK_FLAG_Lov.SECURE.Key))
                            {
                                // With no measurer, nothing is recorded, but it still returns
                                // here.
                                cpsInternalInstances.PerformanceMeasurer?.OperationInfo.AddOrUpdateParameter("TLS-PSK Enable", "Enabled");
                                return;
                            }
                        }
                        cpsInternalInstances.PerformanceMeasurer?.OperationInfo.AddOrUpdateParameter("TLS-PSK Enable", "Disabled");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, for example from a null configuration or document, is logged at
                // debug level and swallowed, so this logging cannot fail the calling operation.
                logger.Debug($"Log Eltazo radio failed. Operation Type: {cpsInternalInstances.PerformanceMeasurer?.OperationInfo.OperationType?.ToString() ?? "Not Avaliable"}" + ex.ToString());
            }
        }
    }
}
