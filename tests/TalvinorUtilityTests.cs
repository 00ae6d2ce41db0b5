using TALVINOR.RadioFeatures.Consts;
using TALVINOR.RadioFeatures.Utility;
using Xunit;

namespace Tests
{
    public class TalvinorUtilityTests
    {
        /// <summary>
        /// A personality type (CP_PERSTYPE key) is in a flag set of channel types only when one of
        /// the set's bits maps to that key; the constraints' IsInChannel checks rest on this.
        /// </summary>
        [Fact]
        public void ChannelTypeFlagSetMatchesOnlyItsPersonalityTypes()
        {
            var conventional = ChannelTypes.AnalogConv | ChannelTypes.DigitalConv;

            Assert.True(CP_PERSTYPE_Lov.DGTLCONV6PT25.Key.IsApplicable(conventional));
            Assert.False(CP_PERSTYPE_Lov.CAPPLUSSYSCONV.Key.IsApplicable(conventional));
        }
    }
}
