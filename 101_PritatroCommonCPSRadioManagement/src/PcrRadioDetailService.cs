/*
 * Adds radio-specific restore checks on top of the shared radio-detail service. A restore is
 * accepted only when the base pre-schedule validation passes and the first selected historical job
 * matches the radio's current codeplug version and CFS field; otherwise a resource error message
 * is returned.
 */
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.EntityModel;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class PcrRadioDetailService : RadioDetailService, IPcrRadioDetailService
    {
        public PcrRadioDetailService(IServerAccessor serverAccessor,IPcrValidationService pcrValidateService) : base(serverAccessor,pcrValidateService)
        {

        }

        public override bool ValidateRestore_PreSchedule(IList<HistoricalJob> selectedItems, RadioBase device, RadioDetails radioDetail, out string error)
        {
            if(base.ValidateRestore_PreSchedule(selectedItems,device, radioDetail, out error))
            {
                // Only the first selected job is compared, and it is read only after the base
                // check returns true.
                var historicalJob = selectedItems[0];
                //compare  codeplug version
                var currentCodeplugVersion = radioDetail.RadioCodeplugVersion;
                // The comparison is ordinal and case-sensitive, so "R01.02" and "r01.02" do not
                // match.
                if (!string.Equals(historicalJob.CodeplugVersion, currentCodeplugVersion, System.StringComparison.Ordinal))
                {
                    error = Resources.PCR_Restore_CodeplugVersion_ShallEqual;
                    return false;
                }
                //compare CFS General Restrictions field
                string currentCFS = radioDetail.RadioCFS;
                if (!ValidateCFS_Equal(currentCFS, historicalJob.JobCFS))
                {
                    error = Resources.PCR_Restore_FlashCode_invalid;
                    return false;
                }

                return true;
            }
            // When the base check fails, error keeps whatever message the base set.
            return false;
        }

        protected override void FixIncorrectData_LPPackage(Codeplug codeplug, Configuration configuration, ref List<ValidatedField> validateEntityList)
        {
            base.FixIncorrectData_LPPackage(codeplug, configuration, ref validateEntityList);
        }
    }
}
