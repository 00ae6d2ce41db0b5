namespace Pritatro.Common.LegacyCustomException
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Purpose: CCoF status code attribute, for database migration errors specified in CommonErrorCode
    /// </summary>
    [Serializable]
    public sealed class DBMigrationErrorAttribute : Attribute
    {
        [DataMember]
        public bool IsFatal { get; set; }

        public DBMigrationErrorAttribute(bool isFatal)
        {
            IsFatal = isFatal;
        }
    }
}
