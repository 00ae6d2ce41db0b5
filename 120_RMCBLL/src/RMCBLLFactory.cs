/*
 * Holds one shared instance each of the feature, editor and DB-upgrade operations, created once in
 * the static constructor and returned by the getters, and switches the default BLL context between
 * CPS and RM modes. The static constructor initialises the DI kernel for PACType.RM, and
 * SetCpsMode initialises it again after each mode switch so the kernel registers the family logic
 * of the new mode.
 */
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RMCBLL.Implementation;
using RMCBLL.Interfaces;

namespace RMCBLL
{
    public static class RMCBLLFactory
    {
        private static readonly IFeatureOperations _FeatureOperations_SingleInstance;
        private static readonly IEditorOperations _EditorOperations;
        private static readonly IDBUpgradeOperations _DBUpgradeOperations;


        public static void SetCpsMode(bool isCpsMode)
        {
            // Either branch is followed by kernel re-initialisation for PACType.RM; only the
            // context mode differs.
            if (isCpsMode)
            {
                BllContext.DefaultContext.SwitchToCpsMode();
            }
            else
            {
                BllContext.DefaultContext.SwitchToRmMode();
            }
            // The kernel registers the family logic of the mode.
            DI.KernelImplementationRegistrator.KernelImplementationRegistrator.InitKernel(PACType.RM);
        }

        public static void SetCpsUpgradeMode(bool isCpsUpgradeMode)
        {
            BllContext.DefaultContext.SetCpsUpgradeMode(isCpsUpgradeMode);
        }

        /// <summary>
        /// Runs once, before first use of any member, so the getters always return the same
        /// instances, even when SetCpsMode is the first call.
        /// </summary>
        static RMCBLLFactory()
        {
            //Initialize Dependency
            _FeatureOperations_SingleInstance = new FeatureOperations();
            _EditorOperations = new EditorOperations();
            _DBUpgradeOperations = new DBUpgradeOperations();
            DI.KernelImplementationRegistrator.KernelImplementationRegistrator.InitKernel(PACType.RM);
        }

        public static IFeatureOperations Get_FeatureOperations_SingleInstance()
        {
            return _FeatureOperations_SingleInstance;
        }

        public static IEditorOperations Get_EditorOperations_SingleInstance()
        {
            return _EditorOperations;
        }

        public static IDBUpgradeOperations Get_DBUpgradeOperations_SingleInstance()
        {
            return _DBUpgradeOperations;
        }

        /// <summary>
        /// Unlike the other getters, this returns the notifier's own shared instance rather than a
        /// field of this factory.
        /// </summary>
        public static TtsVaAppEventNotifier GetAppTtsVoiceAnnouncementCreated_SingleInstance()
        {
            return TtsVaAppEventNotifier.Instance;
        }
    }
}
