/*
 * Checks that IsMigirationJob is true for JobType.RadioMigration and false for JobType.Read.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace Tests
{
    public class JobTypeTests
    {
        [Fact]
        public void OnlyMigrationJobTypesCountAsMigrationJobs()
        {
            Assert.True(JobType.RadioMigration.IsMigirationJob());
            Assert.False(JobType.Read.IsMigirationJob());
        }
    }
}
