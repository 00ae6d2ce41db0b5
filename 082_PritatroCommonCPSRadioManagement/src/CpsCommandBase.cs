using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.Command
{
    /// <summary>
    /// Base implementation of CPS command.
    /// </summary>
    public abstract class CpsCommandBase : CommandBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CpsCommandBase"/> class.
        /// </summary>
        /// <param name="cpsInternalInstances"></param>
        protected CpsCommandBase( ICpsInternalInstances cpsInternalInstances = null)
            : base(null, null)
        {
            // Falls back to a fresh CpsInternalInstances when none is supplied, so
            // InternalInstances is never null here.
            InternalInstances = cpsInternalInstances ?? new CpsInternalInstances();
        }

        /// <summary>
        /// Gets the internal instances associated with this command.
        /// </summary>
        /// <value>
        /// The internal instances.
        /// </value>
        public override IInternalInstances InternalInstances { get; }

        /// <summary>
        /// Gets the CPS internal instances.
        /// </summary>
        /// <value>
        /// The CPS internal instances.
        /// </value>
        public ICpsInternalInstances CpsInternalInstances => InternalInstances as ICpsInternalInstances;

        /// <summary>
        /// Reads the global lightweight-mode flag on every access rather than caching it.
        /// </summary>
        protected bool IsCPSLite => RuntimeInfo.CPSLite;
    }
}
