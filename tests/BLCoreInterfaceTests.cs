/*
 * Checks core interface rules: how a constraint's level is derived from the sets it refers to, how
 * a product and version section matches a family mask and a version range, and which program modes
 * a host node disabled for RM mode is enabled in.
 */
using System.Collections.Generic;
using BL.Core.Interface;
using BL.Core.Interface.Enums;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Xunit;

namespace Tests
{
    public class BLCoreInterfaceTests
    {
        /// <summary>
        /// Exists only so that Create has a real MethodInfo to give the constraint; its body is not
        /// what is tested.
        /// </summary>
        public static bool SampleConstraint(INode self)
        {
            return true;
        }

        private static ConsMethodInfo Create(ConstraintLevel level, params string[] referSets)
        {
            return new ConsMethodInfo(level, null, new List<string>(referSets),
                typeof(BLCoreInterfaceTests).GetMethod(nameof(SampleConstraint)), "Sample", "Zone");
        }

        [Fact]
        public void ConstraintLevelFollowsTheSetsAConstraintRefersTo()
        {
            // An internal constraint that refers to a set becomes IntraSETALLOWED, while one with
            // no set stays Internal. An external one referring to VirtualRadioModel becomes
            // CrossMVOSet, and an external one with no set is rejected.
            Assert.Equal(ConstraintLevel.IntraSETALLOWED, Create(ConstraintLevel.Internal, "ZoneItems").ConstraintLevel);
            Assert.Equal(ConstraintLevel.Internal, Create(ConstraintLevel.Internal).ConstraintLevel);
            Assert.Equal(ConstraintLevel.CrossMVOSet, Create(ConstraintLevel.External, "VirtualRadioModel").ConstraintLevel);
            Assert.Throws<LegacyCommonException>(() => Create(ConstraintLevel.External));
        }

        [Fact]
        public void ProductCPVersionSectionMatchesItsFamiliesAndVersionRange()
        {
            // A leading minus marks an upper bound that excludes itself, so 13.09.00 matches and
            // 14.00.00 does not. A bare version is a lower bound, but the family must still be in
            // the mask, so PCR at 15.00.00 fails.
            var below14 = new ProductCPVersionSection(ProductFamily.APX | ProductFamily.PCR, "-14.00.00");
            var from14 = new ProductCPVersionSection(ProductFamily.APX, "14.00.00");

            Assert.True(below14.IsMatch(ProductFamily.PCR, new BLVersion("13.09.00")));
            Assert.False(below14.IsMatch(ProductFamily.PCR, new BLVersion("14.00.00")));
            Assert.True(from14.IsMatch(ProductFamily.APX, new BLVersion("14.00.00")));
            Assert.False(from14.IsMatch(ProductFamily.PCR, new BLVersion("15.00.00")));
            Assert.False(new ProductCPVersionSection(ProductFamily.APX, null).IsCPVersionSensitive);
        }

        [Fact]
        public void HostNodeTakenOutOfRmIsNotEnabledInTheRunningProgram()
        {
            var hostNode = new HostNodeAttribute("Editable", "ENHPRI_PKEY") { EnabledInRMMode = false };
            BLLContext.DefaultContext.SwitchToRmMode();

            Assert.False(hostNode.EnabledInProgram.HasFlag(BllContext.DefaultContext.GetProgramMode()));
            BLLContext.DefaultContext.SwitchToCpsMode();
            try
            {
                Assert.True(BllContext.DefaultContext.IsCpsMode());
                Assert.True(hostNode.EnabledInProgram.HasFlag(BllContext.DefaultContext.GetProgramMode()));
            }
            finally
            {
                // Ends in RM mode even when an assertion fails, so later tests do not run in CPS
                // mode.
                BLLContext.DefaultContext.SwitchToRmMode();
            }
        }
    }
}
