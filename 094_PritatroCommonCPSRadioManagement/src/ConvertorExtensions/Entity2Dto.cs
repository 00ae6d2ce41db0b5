/*
 * Maps an OTAR profile entity to its transfer object as an extension method, copying the UUID,
 * profile name, independent list and OTAR ID field by field into the matching DTO properties.
 */
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.RMServerContract.DataTransferObjects;

namespace Pritatro.CommonCPS.RadioManagement.ConvertorExtensions
{
    public static class Entity2Dto
    {
        public static APXOtarProfileDTO ToDto(this APXOtarProfile otarProfile)
        {
            return new APXOtarProfileDTO
            {
                OtarProfileUuid = otarProfile.Uuid,
                OtarProfileName = otarProfile.Profile,
                IndependentList = otarProfile.IndependentList,
                OtarId = otarProfile.OtarID
            };
        }
    }
}
