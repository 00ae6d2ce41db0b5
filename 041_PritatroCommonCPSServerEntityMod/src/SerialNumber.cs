/*
 * Maps the SerialNumber table: a Guid key, a name capped at 100 characters and a 64-bit counter.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    [Table("SerialNumber")]
    public class SerialNumber
    {
        [Key]
        public Guid Uuid { get; set; }

        [MaxLength(100)]
        public string SerialName { get; set; }

        public long Counter { get; set; }
    }
}
