using System;
using Pritatro.CommonCPS.RadioManagement.LocalService;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;
using Pritatro.CommonCPS.RadioManagement.SharedServices.CPS;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers
{
    /// <summary>
    /// CpsWorker<T> is the base worker class for all other workers,
    /// this class will have a generic type T, and a function parameter,
    /// T represent the object of kind T, and function represents the function used to get T instance.
    /// </summary>
    /// <typeparam name="T">Generic type T</typeparam>
    internal class CpsWorker<T> : ICpsWorker<T>
        where T : ICpsWorkerContext
    {
        /// <summary>
        /// Called on every ParentHandler read, so each access may return a different instance.
        /// </summary>
        private readonly Func<T> _getParentHandler;

        /// <summary>
        /// Never returns null; a null from the factory throws instead.
        /// </summary>
        public T ParentHandler
        {
            get
            {
                var handler = this._getParentHandler();
                if (handler == null)
                {
                    // Raised here so that a factory returning null fails loudly instead of as a
                    // null reference deeper in the worker.
                    throw new LegacyCommonException(CpsBaseErrorCode.Unspecified, "The _getParentHandler should return an T instance.");
                }
                return handler;
            }
        }

        /// <summary>
        /// CpsWorker class constructor.
        /// </summary>
        /// <param name="getParentHandler">the function that returns the parent handler.</param>
        public CpsWorker(Func<T> getParentHandler)
        {
            // The factory is not null-checked; a null one fails on the first ParentHandler read.
            this._getParentHandler = getParentHandler;
        }
    }
}
