/*
 * Adds nothing to the Uuid and Timestamp it inherits and serves as the base that APXCodeplugDTO
 * extends.
 */
namespace Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects
{
    public class CodeplugDTO : EntityDTO
    {
    }
}
