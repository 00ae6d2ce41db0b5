/*
 * Subclasses ASTROMVOEntry, adding one public string property with no validation.
 */
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Compile.Interface.DataContract
{
    public class ASTROMVOEntryExt : ASTROMVOEntry
    {
        public string SecuirtyPartitionVersion { get; set; }
    }
}
