using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Definitions.RFHandler;
using BL.RFHooks;
using BL.Utility;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel.DBNodeDataModels;
using Pritatro.CommonCPS.Server.EntityModel.DBNodeDataModels;
using RMCBLL;
using TALVINOR.CMDBLL.SpecialLogic;
using TALVINOR.RadioFeatures.CompileLogic;
using Xunit;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;
using Record = Pritatro.CommonCPS.Server.EntityModel.Record;

namespace Tests
{
    public class RMCBLLTests
    {
        /// <summary>
        /// Other tests put their own container in place or switch to the desktop program's mode; each
        /// test here starts from the kernel the client's entry builds in the management mode.
        /// </summary>
        public RMCBLLTests()
        {
            RMCBLLFactory.SetCpsMode(false);
        }

        /// <summary>
        /// The client's entry starts the kernel: the TALVINOR family's special logic, CMDBLL logic,
        /// compile manager and constraint library are then found by the names the code asks for.
        /// </summary>
        [Fact]
        public void TheClientsEntryReachesTheTalvinorFamily()
        {
            Assert.NotNull(RMCBLLFactory.Get_FeatureOperations_SingleInstance());

            Assert.NotNull(PCR_ContextForWriteTargetHelper.SingleInsance);
            Assert.IsType<SpecialLogicManager>(RFHandlerFactory.Instance().GetCMDBLLLogicManager(ProductFamily.PCR.Convert()));
            Assert.IsType<PCRCompileManager>(IRFHandlerServiceFactory.Instance.GetRFHandlerService(ProductFamily.PCR).GetCompileManager());
            var constraints = RFHandlerFactory.Instance().GetRepositoryManager(PACType.PCR).GetConstraintAssemblies();
            Assert.Contains(constraints, a => a.GetName().Name == "PCR.RadioFeatures.Constraints");
        }

        /// <summary>
        /// A password hash made with the radio's salt verifies only the same password.
        /// </summary>
        [Fact]
        public void APasswordHashVerifiesOnlyItsPassword()
        {
            var ops = RMCBLLFactory.Get_FeatureOperations_SingleInstance();
            string hash = ops.GeneratePasswordHash("s3cret", new PasswordStatus { Salt = new byte[] { 1, 2, 3 }, AlgorithmID = 1 });

            Assert.True(ops.VerifyPasswordHash("s3cret", hash));
            Assert.False(ops.VerifyPasswordHash("other", hash));
            Assert.Equal(string.Empty, ops.GeneratePasswordHash("", new PasswordStatus()));
        }

        /// <summary>
        /// Activating the digital licence on a radio without the digital firmware is refused.
        /// </summary>
        [Fact]
        public void ActivatingALicenceWithoutItsFirmwareIsRefused()
        {
            var ops = RMCBLLFactory.Get_FeatureOperations_SingleInstance();
            var device = new PCRDeviceInfo { Family = Pritatro.Common.Communication.CommonUtil.ProductFamily.CP, ModelNumber = "M1", IsDSPEnabled = false };

            var refused = Assert.Throws<Cps2Exception>(() => ops.ValidateLicenseAndFwForActivation("DIGITAL_OPERATION", device));
            Assert.Equal(1010000 + (int)PcrCps2ErrorCodes.DigitalLicenseAndFWMismatchForActivation, refused.ErrorCode);
            device.IsDSPEnabled = true;
            ops.ValidateLicenseAndFwForActivation("DIGITAL_OPERATION", device);
        }

        /// <summary>
        /// A copied configuration gets new record UUIDs; references and sync data follow them.
        /// </summary>
        [Fact]
        public void ReplacingConfigurationGuidsKeepsReferencesAndSyncData()
        {
            string oldUuid = Guid.NewGuid().ToString();
            var record = new Record { UUID = oldUuid };
            var reference = new RefRecord { RefUUID = oldUuid };
            var root = new DBNode("Root");
            root.AddChild(record);
            root.AddChild(reference);
            var sync = new SyncDataSourceOfRecord { Uuid = new Guid(oldUuid), SyncDataReferChildUuids = new List<Guid> { new Guid(oldUuid) } };
            var configuration = new Configuration { DBNode = root, ConfigurationExt = new ConfigurationExtention { SyncRecords = new Dictionary<Guid, SyncDataSourceOfRecord> { { sync.Uuid, sync } } } };

            RMCBLLFactory.Get_FeatureOperations_SingleInstance().ReplaceEmConfigGuid(configuration);

            Assert.NotEqual(oldUuid, record.UUID);
            Assert.Equal(record.UUID, reference.RefUUID);
            Assert.Equal(new Guid(record.UUID), sync.Uuid);
            Assert.Equal(sync.Uuid, sync.SyncDataReferChildUuids.Single());
        }
    }
}
