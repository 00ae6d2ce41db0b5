using System;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// IObservable provides an mechanism for other component to get its latest infomation of an object
    /// </summary>
#if CORESYSTEM
    internal interface IObservable
#else

    public interface IObservable
#endif
    {
        /// <summary>
        /// Registers an observer.
        /// </summary>
        /// <param name="anObserver">
        /// An observer.
        /// </param>
        void Register(IObserver anObserver);

        /// <summary>
        /// Unregisters an observer.
        /// </summary>
        /// <param name="anObserver">
        /// An observer.
        /// </param>
        void UnRegister(IObserver anObserver);
    }
}
