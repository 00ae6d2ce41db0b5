/*
 * Row that maps a parent record to a child record by UUID, each with a type name of at most 200
 * characters, plus a navigation field name, relation type, position and checksum.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels
{
    public class MapEntity
    {
        [Key]
        public int Id { get; set; }

        public Guid ParentUUID { get; set; }

        public Guid ChildUUID { get; set; }

        [MaxLength(200)]
        public string ParentType { get; set; }

        [MaxLength(200)]
        public string ChildType { get; set; }

        [MaxLength(400)]
        public string NaviFieldName { get; set; }

        public RelationType RelationType { get; set; }

        public int Order { get; set; }

        public string Checksum { get; set; }

        public MapEntity()
        {
            // Order starts at 1, not 0, for every new map; set it explicitly for any other
            // position.
            this.Order = 1;
        }


    }
}
