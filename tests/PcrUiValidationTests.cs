using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The PCR UI validation (093) as the managed system editor uses it.
    /// </summary>
    public class PcrUiValidationTests
    {
        [Fact]
        public void SacRecordDeviceIdCannotBeCleared()
        {
            var service = PcruiValidaionService.GetInstance(null);

            var refused = Assert.Throws<LegacyCommonException>(() =>
                service.ValidateWhenEditSACRecordColumn(new PCRManageSystemSACInfo(), "DeviceID", null, out _));

            Assert.Equal((int)CommonErrorCode.NullOrEmptyValue, refused.ErrorCode);
        }
    }
}
