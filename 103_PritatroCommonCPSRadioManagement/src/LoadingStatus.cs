/*
 * Reports, as a single settable flag, whether a load produced an error.
 */
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.UIModels
{
    public class LoadingStatus
    {
        public bool IsError { get; set; }
    }
}
