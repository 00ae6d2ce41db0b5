using System.IO;
using BL.Compile.Data;
using BL.Compile.Service;
using Common.Communication.Simulator;
using CommonUtility;
using Pritatro.Common.CombineTools;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService.Validation.CPS;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Xunit;
using DbFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using ProductFamily = Pritatro.Common.Communication.CommonUtil.ProductFamily;

namespace Tests
{
    /// <summary>
    /// The PCR line under its several names: the device families that 093's masks let through,
    /// their configuration families (038) and the PAC type those are registered under.
    /// </summary>
    public class PcrProductLineTests
    {
        public PcrProductLineTests()
        {
            DI.KernelImplementationRegistrator.KernelImplementationRegistrator.InitKernel(PACType.RM);
        }

        /// <summary>
        /// The simulator's radio passes the family check; MOTOTRBO is read and written but not
        /// updated, and a family of another line is refused.
        /// </summary>
        [Fact]
        public void TheSimulatorsRadioPassesTheFamilyCheck()
        {
            string folder = VRDefinitions.VirtualDeviceFolder ?? Path.Combine(VRDefinitions.UTBaseFolder, VRDefinitions.VirtualDeviceFolderName);
            byte[] info = CombineTool.Decode(File.ReadAllBytes(Path.Combine(folder, "VirtualRadio.xpba")))[1];
            var radio = (DeviceInfo)CombineTool.ByteArrayToObject(info);
            var validation = new PcrCpsValidationService();

            validation.ValidateProductFamily(radio.Family);
            validation.ValidateProductFamily(radio.Family, UserOperationType.DoCpsUpdate);
            validation.ValidateProductFamily(ProductFamily.MOTOTRBO);
            Assert.Throws<Cps2Exception>(() => validation.ValidateProductFamily(ProductFamily.MOTOTRBO, UserOperationType.DoCpsUpdate));
            Assert.Throws<Cps2Exception>(() => validation.ValidateProductFamily(ProductFamily.TELTERA));
        }

        /// <summary>
        /// The PCR line's device families convert to their configuration families and back; a
        /// single-site MOTOTRBO radio converts to MOTOTRBO.
        /// </summary>
        [Fact]
        public void ThePcrFamiliesConvertBothWays()
        {
            Assert.Equal(DbFamily.MOTOTRBO, ProductFamilyConverter.FromCCCProductFamily(ProductFamily.MOTOTRBO_1_SITE));
            foreach (ProductFamily family in new[] { ProductFamily.PCR, ProductFamily.CP, ProductFamily.DP, ProductFamily.PCR_R5, ProductFamily.R5AP })
            {
                Assert.Equal(family, ProductFamilyConverter.ToCCCProduectFamily(ProductFamilyConverter.FromCCCProductFamily(family)));
            }
        }

        /// <summary>
        /// MOTOTRBO finds the PCR line's handlers, and its layout is read under its own name, not
        /// under Mototrbo, which differs only in case.
        /// </summary>
        [Fact]
        public void MototrboReachesThePcrHandlersAndItsLayout()
        {
            Assert.Equal(PACType.PCR, ProductFamilyConverter.Instance.ToPacType(DbFamily.MOTOTRBO));
            var layout = new CPLayout();
            layout.AddPartition(new CPLPartition { ProductLine = DbFamily.MOTOTRBO });

            CPLayout filtered = new CPLayoutManager().FilterCPLayoutByMVO(layout, DbFamily.MOTOTRBO, null);

            Assert.Single(filtered.PartitionList);
        }
    }
}
