using System;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// The category of a JobType member; callers read it to tell migration jobs from the rest.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class JobTypeAttribute : Attribute
    {
        public JobTypeAttribute(JobTypCategory category)
        {
            Category = category;
        }

        public JobTypCategory Category { get; private set; }
    }
}
