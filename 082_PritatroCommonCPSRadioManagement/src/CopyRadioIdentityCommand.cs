/*
 * Copies the identity records of one selected radio into a shared slot that the paste command
 * reads later. CanExecute admits exactly one selected radio, and only when the radio-central role
 * check passes and the radio's job status allows a new job. ExecuteCmd asks the local service for
 * the records and stores them in CommonBase.Global.CopiedRadioIdentityRecordsToCopy, replacing any
 * earlier copy.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    internal class CopyRadioIdentityCommand : CommandBase
    {
        // Judge function whether command can execute with paras.
        public override bool CanExecute(params object[] paras)

        {
            if (RadioCentralRoleMonitor.IsRadioCentralAndRoleNotAllowed())
            {
                return false;
            }

            //Validate number
            //Only one line have been selected and the line is radio in non batch mode.
            var rs = paras[0] as System.Collections.ICollection;
            if (rs == null || rs.Count != 1)
            {
                return false;
            }

            // The count check above leaves exactly one element, so index 0 always exists here.
            var radio = (rs.Cast<RadioBase>()).ToList()[0];

            if (!UIValidateService.CanCreateJob(radio.JobStatus))
            {
                return false;
            }
            
            return true;
        }

        protected override object ExecuteCmd(params object[] paras)
        {
            var rs = paras[0] as System.Collections.ICollection;
            // Relies on CanExecute having passed; the selection's type and count are not checked
            // again here.
            var rdo = (rs.Cast<RadioBase>()).ToList()[0];
            List<KeyValuePair<Guid, byte[]>> copiedRadioIdentityRecords;
            Radio serverRadio;
            base.LocalService.CopyRadioIdentity(rdo, out copiedRadioIdentityRecords, out serverRadio);
            // Replaces any earlier copy. PasteRadioIdentityCommand compares the first record's key
            // with the target radio's DeviceUuid to refuse pasting a radio onto itself.
            CommonBase.Global.CopiedRadioIdentityRecordsToCopy = copiedRadioIdentityRecords;

            return null;
        }
    }
}
