using System;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>
    /// Identity of a summary DTO: the Uuid and Timestamp of the entity it was built from.
    /// </summary>
    public interface IEntityDTO
    {
        Guid Uuid { get; set; }

        byte[] Timestamp { get; set; }
    }

    /// <summary>
    /// DTO twin of SummaryFieldDefinition: names the source entity type by its class name (a key
    /// of RadioSummaryConverter's type map) rather than by Type, so a DTO does not need the entity
    /// types to say where each field comes from.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SummaryFieldMapper : Attribute
    {
        public string SourceEntityType { get; set; }

        public string SourceEntityPropertyName { get; set; }

        public SummaryFieldMapper(string columnName, string typeName)
        {
            this.SourceEntityPropertyName = columnName;
            this.SourceEntityType = typeName;
        }
    }
}
