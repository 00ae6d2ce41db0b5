/*
 * Copies status data from either a radio summary DTO or a full Radio entity into one flat object,
 * so later checks can read radio status, last job status, cruncher status and change indicator the
 * same way whichever source they started from.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.CommonDBConstants;


namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    public class PackingParameterCheckRadioOrJobStatus
    {
        public string SerialNumber = string.Empty;
        public RadioStatus radioStatus;
        public JobStatus? jobStatus;
        public int? changeIndicator;
        public CruncherStatus? cruncherStatus;
        public PackingParameterCheckRadioOrJobStatus(RadioSummaryDTO device)
        {
            // The DTO path never sets SerialNumber, so it stays an empty string.
            radioStatus = (RadioStatus)device.RadioStatus.Value;
            jobStatus = device.JobStatus;
            changeIndicator = device.ChangeIndicator;
            cruncherStatus = device.CruncherStatus;
        }
        public PackingParameterCheckRadioOrJobStatus(Radio device)
        {
            SerialNumber = device.SerialNumber;
            radioStatus = (RadioStatus)device.RadioStatus;
            // With no last job, jobStatus keeps its default null, and cruncherStatus is set to
            // null explicitly.
            if (device.LastJob != null)
            {
                jobStatus = device.LastJob.JobStatus;
                cruncherStatus = device.LastJob.CruncherStatus;
            }
            else
            {
                cruncherStatus = null;
            }

            // A radio with no working codeplug gives a null change indicator.
            if(device.WorkingCodeplug != null)
            {
                changeIndicator = device.WorkingCodeplug.ChangeIndicator;
            }
            else
            {
                changeIndicator = null;
            }
        }
    }
}
