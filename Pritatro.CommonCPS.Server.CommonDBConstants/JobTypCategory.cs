namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Categories a JobTypeAttribute gives. The entity model asks for MigrationRelated and the
    /// client for Migration, both to find the migration jobs, so MigrationRelated stands for
    /// Migration. 0, which has no name, is no category.
    /// </summary>
    public enum JobTypCategory
    {
        Migration = 1,
        MigrationRelated = Migration,
    }
}
