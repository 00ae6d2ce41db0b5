/*
 * Adapts the inherited special-logic manager for this device line by overriding a handful of its
 * hooks. Application lookup goes entirely to a helper, while post-read column population runs the
 * base step and then the same helper. Device information is assembled from the first record of two
 * top-level record sets in the document. Packing and unpacking of the codeplug are requested for
 * every product family.
 */
using BL.Operations.Interface;
using BL.Core.Interface;
using ASTRO.CMDBLL.SpecialLogic;
using CommonDBConstants = Pritatro.CommonCPS.Server.CommonDBConstants;
using EntityModel = Pritatro.CommonCPS.Server.EntityModel;
using TELTERA.Utility;
using Pritatro.Common.Communication;
using Pritatro.Common.Communication.Pba;
using CommonUtil = Pritatro.Common.Communication.CommonUtil;

namespace Converged.CMDBLL.SpecialLogic
{
    public class SpecialLogicManager : ASTRO.CMDBLL.SpecialLogic.SpecialLogicManager
    {
        public SpecialLogicManager(IRadioData_Operations radioDataOperations,
                                  ICompileIntegration compileIntegration,
                                  IMVOProvider mvoProvider,
                                  IOperations operations) : base(radioDataOperations, compileIntegration, mvoProvider, operations) { }

        public override void GetApplications(EntityModel.Codeplug codeplug, PbaObject pba, IBLDocument doc)
        {
            // The base implementation is not called, so the helper alone supplies the
            // applications.
            TELTERA_ContextForReadWriteTargetHelper.GetApplications(codeplug, pba, doc);
        }

        public override void PopulateDBColumnsAfterRead(EntityModel.CruncherData jpData, PbaObject pba, CommonUtil.DeviceInfo devInfo)
        {
            // The base population runs first, so any columns the helper sets are written after the
            // base's values.
            base.PopulateDBColumnsAfterRead(jpData, pba, devInfo);
            TELTERA_ContextForReadWriteTargetHelper.PopulateDBColumnsAfterRead(jpData, pba, devInfo);
        }

        public override CommonUtil.DeviceInfo GenerateDeviceInfofromBLDocument(IBLDocument doc)
        {
            CommonUtil.TELTERADeviceInfo  deviceInfo = new CommonUtil.TELTERADeviceInfo();
            // Only the first record of each set is read, so each set must hold at least one record
            // or indexing fails.
            IRecord vrmRec = doc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0];
            IRecord rdRec = doc.Root.GetRecSetOfTopLevel("Radios")[0];

            deviceInfo.CodeplugVersion = doc.CodeplugVersion;
            deviceInfo.Family = CommonUtil.ProductFamily.ASTRO25;
            // If a field is missing or not a string field, the cast yields null and reading Value
            // throws.
            deviceInfo.ModelNumber =  (vrmRec.GetField("RadInfoGeneralModelNumber_A8539") as IStrField ).Value;
            deviceInfo.SerialNumber = (rdRec.GetField("RadInfoGeneralSerialNumber_A9122") as IStrField).Value;
            deviceInfo.ConnectionInfo = new CommonUtil.ConnectionInfo();
            deviceInfo.ConnectionInfo.UniqueAddress = (rdRec.GetField("DataWideGeneralSubscriberIPAddress1_A9222") as IStrField).Value;
            deviceInfo.SoftwareVersion = (rdRec.GetField("RadInfoGeneralFirmwareVersion_A8124") as IStrField).Value;
            // The ESN comes from a constant on the authAES.AESCryptography class rather than from
            // the document.
            deviceInfo.ESN = authAES.AESCryptography.CIPHER_DEF_KEY;

            return deviceInfo;
        }

        /// <summary>
        /// The product family argument is ignored and the answer is always true; the pack check
        /// below behaves the same way.
        /// </summary>
        public override bool RequireUnpackCodeplug(CommonDBConstants.ProductFamily productFamily)
        {
            return true;
        }

        public override bool RequirePackCodeplug(CommonDBConstants.ProductFamily productFamily)
        {
            return true;
        }
    }
}
