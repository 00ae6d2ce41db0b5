/*
 * Describes a job request built step by step: a schedule window, a Matrix RRP switchover,
 * single-radio and firmware recovery flags, certificate actions, a restore codeplug, a security
 * field and a UE file, with Build ending the chain.
 */
using System;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Chained setters of JobRequestBuilder; Build returns the request.
    /// </summary>
    public interface IJobRequestBuilder
    {
        JobRequest Build();

        /// <summary>
        /// Either date may be passed as null.
        /// </summary>
        IJobRequestBuilder SetScheduleDate(DateTime? startDate, DateTime? endDate);

        IJobRequestBuilder SetMatrixRRPJob(Radio radio, int switchoverDelay, bool isARSSuppression);

        IJobRequestBuilder SetSingleRadio(bool isSingleRadioOp);

        IJobRequestBuilder SetFirmwareRecoverJob(bool isFirmwareRecoverJob);

        IJobRequestBuilder SetSysCert(bool isUserCertUninstallAll, bool isSysCertDistableAll, bool isSysCertEnableAll);

        IJobRequestBuilder SetRestoreJob(Codeplug restoreCodeplug);

        IJobRequestBuilder SetSecurityField(SecurityFieldRequest securityField);

        IJobRequestBuilder SetUEFileContent(byte[] ueFile);
    }
}
