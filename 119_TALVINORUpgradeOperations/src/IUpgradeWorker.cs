using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;


namespace TALVINOR.Upgrade.Operations
{
    /// <summary>
    /// IUpgradeWorker
    /// </summary>
    internal interface IUpgradeWorker
    {
        /// <summary>
        /// Family
        /// </summary>
        ProductFamily Family { get; }

        /// <summary>
        /// check upgrade package
        /// </summary>
        /// <param name="upgradePair"></param>
        void CheckUpgradePackage(PCRFirmwareCodeplugPair upgradePair);
        /// <summary>
        /// upgrade device info
        /// </summary>
        /// <param name="sourceDeviceInfo"></param>
        /// <returns></returns>
        PCRDeviceInfo UpgradeDeviceInfo(PCRDeviceInfo sourceDeviceInfo);
        /// <summary>
        /// update device
        /// </summary>
        /// <param name="sourcePba"></param>
        /// <param name="upgradedDeviceInfo"></param>
        /// <returns></returns>
        PbaObject UpdateDevice(PbaObject sourcePba,PCRDeviceInfo upgradedDeviceInfo);

        /// <summary>
        /// boot update device for depot
        /// </summary>
        /// <returns></returns>
        PbaObject BootUpdateDeviceForDepot();
        /// <summary>
        /// sync codeplug data into update image
        /// </summary>
        /// <param name="pba"></param>
        /// <param name="partitionsToSync"></param>
        /// <param name="structureFile"></param>
        void SyncCodeplugDataIntoUpdateImage(PbaObject pba, IList<byte> partitionsToSync, UpdateStructureFile structureFile);

        /// <summary>
        /// get struct file
        /// </summary>
        /// <returns></returns>
        UpdateStructureFile GetStructFile();
    }
}
