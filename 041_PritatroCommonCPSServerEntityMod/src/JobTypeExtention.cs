/*
 * Adds a JobType check that reads the JobTypeAttribute on the enum member named by the value and
 * reports whether its category is MigrationRelated.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Reflection;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    public static class JobTypeExtention
    {
        public static bool IsMigirationJob(this JobType jobType)
        {

            // A value with no named member, such as an undefined number, finds no member and
            // returns false.
            MemberInfo[] infos = typeof(JobType).GetMember(jobType.ToString());
            if (infos != null && infos.Length > 0)
            {
                // Only the first attribute is checked, and a member without one counts as not
                // migration-related.
                var attributes = infos[0].GetCustomAttributes(typeof(JobTypeAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    JobTypeAttribute jta = (JobTypeAttribute)attributes[0];
                    if (jta.Category == JobTypCategory.MigrationRelated)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
