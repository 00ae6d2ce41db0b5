/*
 * Picks the IUpgradeWorker implementation for a product family. mtsi and CentraCom share one
 * implementation, while MxP and Matrix each get their own. One overload builds the worker from
 * device info and options, and the other builds it from the family alone. Any family not listed
 * returns null, so callers must check the result.
 */
using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.Server.EntityModel;

namespace TALVINOR.Upgrade.Operations
{
    internal class UpgradeWorkerFactory
    {
        public static IUpgradeWorker CreateUpgradeWorker(ProductFamily family, PCRDeviceInfo devInfo, OptionsCollection options, Dictionary<string, object> additionalInfos)
        {
            IUpgradeWorker worker = null;
            switch (family)
            {
                case ProductFamily.mtsi:
                case ProductFamily.CentraCom:
                    // Only this worker receives additionalInfos; the two repeater workers are
                    // built from devInfo and options alone.
                    worker = new UpgradeWorkerImplement(devInfo, options, additionalInfos);
                    break;
                case ProductFamily.MxP:
                    worker = new ParadiseRepeaterUpgradeWorker(devInfo, options);
                    break;
                case ProductFamily.Matrix:
                    worker = new MatrixRepeaterUpgradeWorker(devInfo, options);
                    break;
            }
            return worker;
        }
        public static IUpgradeWorker CreateUpgradeWorker(ProductFamily family)
        {
            IUpgradeWorker worker = null;
            switch (family)
            {
                case ProductFamily.mtsi:
                case ProductFamily.CentraCom:
                    // The family is passed through so that one implementation can tell mtsi from
                    // CentraCom.
                    worker = new UpgradeWorkerImplement(family);
                    break;
                case ProductFamily.MxP:
                    worker = new ParadiseRepeaterUpgradeWorker();
                    break;
                case ProductFamily.Matrix:
                    worker = new MatrixRepeaterUpgradeWorker();
                    break;
            }
            return worker;
        }
    }
}
