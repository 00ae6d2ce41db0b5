using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.RadioManagement.CommonBase.Converters
{
    /// <summary>
    /// Gives a job type's text: the resource named "JobType_" and the type's name (JobType_Read,
    /// JobType_Write, ...), read through the resolver given.
    /// </summary>
    public class JobTypeConverter
    {
        private readonly IResourceResolver _resourceResolver;

        public JobTypeConverter(IResourceResolver resourceResolver)
        {
            _resourceResolver = resourceResolver;
        }

        public string ConvertJobTypeToString(JobType jobType)
        {
            return _resourceResolver.GetString("JobType_" + jobType);
        }
    }
}
