using System.Collections.Generic;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Core.Interface;
using ProductFamily = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily;

namespace BL.Compile.Interface.Parameters
{
    /// <summary>
    /// Static readers over ContextForWriteTarget. Each change test looks at one bit of the target
    /// codeplug's ChangeIndicator; a cleared bit means unchanged.
    /// </summary>
    public class ContextForWriteTargetHelper
    {

        protected static PbaObject GetTargetPbaObject(ContextForWriteTarget context)
        {
            return context.TargetPba;
        }
        /// <summary>
        /// The target document's product line wins. The device info family is converted only when
        /// the context carries no document.
        /// </summary>
        public static ProductFamily GetProductFamily(ContextForWriteTarget context)
        {
            if (GetBLDocument(context) != null)
            {
                return GetBLDocument(context).ProductLine;
            }

            var nullable = new int?(1);
            return CommonUtility.ProductFamilyConverter.FromCCCProductFamily(GetDeviceInfo(context).Family, nullable);
        }

        /// <summary>
        /// Check whether the Last Programmed Area isn't changed in current job.
        /// ---True, if this kind of area hasn't been changed by Smart Configurator
        /// ---False, this kind of area has been changed by Smart Configurator
        /// </summary>
        public static bool LP_NotChanged(ContextForWriteTarget context)
        {
            // Tests the bit with value 8. A null ChangeIndicator or a null CurrentPba gives false,
            // so the area then counts as changed.
            return GetTargetCodeplug(context).ChangeIndicator != null && (GetTargetCodeplug(context).ChangeIndicator.GetValueOrDefault() & 8) == 0 && context.CurrentPba != null;
        }

        /// <summary>
        /// Check the text to speech isn't changed in current job.
        /// ---True, if the text to speech hasn't been changed by Smart Configurator
        /// ---False, the text to speech has been changed by Smart Configurator
        /// </summary>
        public static bool TTS_NotChanged(ContextForWriteTarget context)
        {
            // Same test on the bit with value 1024.
            return GetTargetCodeplug(context).ChangeIndicator != null && (GetTargetCodeplug(context).ChangeIndicator.GetValueOrDefault() & 1024) == 0 && context.CurrentPba != null;
        }

        /// <summary>
        /// Check whether the Voice Alert Area isn't changed in current job.
        /// ---True, if this kind of area hasn't been changed by Smart Configurator
        /// ---False, this kind of area has been changed by Smart Configurator
        /// </summary>
        public static bool VA_NotChanged(ContextForWriteTarget context)
        {
            // Same test on the bit with value 4.
            return GetTargetCodeplug(context).ChangeIndicator != null && (GetTargetCodeplug(context).ChangeIndicator.GetValueOrDefault() & 4) == 0 && context.CurrentPba != null;
        }

        /// <summary>
        /// Check whether the Beep Style doesn't change in current job.
        /// ---True, if Beep Style hasn't been changed by Smart Configurator
        /// ---False, Beep Style has been changed by Smart Configurator
        /// </summary>
        public static bool BS_NotChanged(ContextForWriteTarget context)
        {
            // Same test on the bit with value 8192.
            return GetTargetCodeplug(context).ChangeIndicator != null && (GetTargetCodeplug(context).ChangeIndicator.GetValueOrDefault() & 8192) == 0 && context.CurrentPba != null;
        }

        // Check whether the type of wakeup logo isn't changed in current job.
        public static bool WOC_NotChanged(ContextForWriteTarget context)
        {
            // Same test on the bit with value 16384. A null indicator or CurrentPba again gives
            // false.
            return GetTargetCodeplug(context).ChangeIndicator != null && (GetTargetCodeplug(context).ChangeIndicator.GetValueOrDefault() & 16384) == 0 && context.CurrentPba != null;
        }

        /// <summary>
        /// A write job counts as normal exactly when a target document is present.
        /// </summary>
        protected static bool IsNormalWriteJob(ContextForWriteTarget context)
        {
            return GetBLDocument(context) != null;
        }
        public static bool IsRestoreJob(ContextForWriteTarget context)
        {
            PbaObject targetPbaObject = GetTargetPbaObject(context);
            // No target PBA means not a restore job, rather than an error.
            return (targetPbaObject != null) && targetPbaObject.IsRetoreJob;
        }

        public static bool IsRecoverJob(ContextForWriteTarget context)
        {
            return context.IsRecoverJob;
        }

        protected static PbaObject GetHistoricalPbaObject(ContextForWriteTarget context)
        {
            return context.HistoricalPba_ForRestoreJob;
        }
        protected static DeviceInfo GetDeviceInfo(ContextForWriteTarget context)
        {
            return context.TargetDeviceInfo;
        }
        protected static IBLDocument GetBLDocument(ContextForWriteTarget context)
        {
            return context.TargetDoc;
        }
        protected static Codeplug GetTargetCodeplug(ContextForWriteTarget context)
        {
            return context.TargetCodeplug;
        }
        protected static Codeplug GetCurrentCodeplug(ContextForWriteTarget context)
        {
            return context.CurrentCodeplug;
        }
        protected static PbaObject GetCurrentPbaObject(ContextForWriteTarget context)
        {
            return context.CurrentPba;
        }

        /// <summary>
        /// Virtual so subclasses can supply the version another way. The base reads the target
        /// codeplug and needs it non-null.
        /// </summary>
        public virtual string GetCodeplugVersion(ContextForWriteTarget contextForWriteTarget)
        {
            return GetTargetCodeplug(contextForWriteTarget).CodeplugVersion;
        }
    }
}
