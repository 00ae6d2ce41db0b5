/*
 * Gives commands a shared base that holds one set of internal service instances and exposes each
 * service through a protected property. Those properties yield null rather than throw when no
 * instance set is present. Every command also shares a single logger.
 */
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.BatchOp;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.ConfigManagement;
using Pritatro.CommonCPS.RadioManagement.InteractionHelper;
using Pritatro.CommonCPS.RadioManagement.LocalService;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    public abstract class CommandBase : BatchJobCommandBase
    {
        private static ILog _logger;

        protected readonly IViewCacheNotifier ViewCacheNotifier;

        protected CommandBase(IInternalInstances internalInstances = null, IBatchOpManager batchOpManager = null)
            : base(batchOpManager)
        {
            // A null argument is replaced by a fresh default set, so the forwarding properties
            // below normally have an object to read from; the batch operation manager goes to the
            // base class as given, null included.
            InternalInstances = internalInstances ?? new InternalInstances();
            ViewCacheNotifier = global::Pritatro.CommonCPS.RadioManagement.LocalService.ViewCacheNotifier.Instance;
        }

        /// <summary>
        /// Virtual so a derived class can supply its own instance set; the forwarding properties
        /// read through this property, so they see the override.
        /// </summary>
        public virtual IInternalInstances InternalInstances { get; }

        protected IInteraction Interaction
        {
            get { return InternalInstances?.Interaction; }
        }

        protected ILocalService LocalService
        {
            get { return InternalInstances?.LocalService; }
        }

        protected IPcrLocalService PCRLocalService
        {
            get { return InternalInstances?.PcrLocalService; }
        }

        protected IValidationUiServiceBase UIValidateService
        {
            get { return InternalInstances?.UiValidateService; }
        }

        protected IConfigEditorService ConfigEditorService
        {
            get { return InternalInstances?.ConfigEditorService; }
        }

        protected static ILog Logger
        {
            get
            {
                // The field is static, so the logger is created on first access and then reused by
                // all commands.
                if (_logger == null)
                {
                    _logger = LogManager.GetLogger(LoggerName.RMCLoggerName);
                }
                return _logger;
            }
        }
    }
}
