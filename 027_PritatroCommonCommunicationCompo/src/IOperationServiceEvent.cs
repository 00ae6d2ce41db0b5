/*
 * Reports an operation's progress as a percentage and a status, sent one-way without waiting for a
 * reply.
 */
using System.ServiceModel;
using Pritatro.Common.Communication.CommonUtil;

namespace Pritatro.Common.Communication.Component
{
    public interface IOperationServiceEvent
    {
        [OperationContract(IsOneWay = true)]
        void OnProgress(int percentComplete, ProgressStatus status);
    }
}
