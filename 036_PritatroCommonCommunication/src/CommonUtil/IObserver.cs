using System;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// IObserver provides an mechanism for a component to register itself to an object, and get notified
    /// by the object
    /// </summary>
#if CORESYSTEM
    internal interface IObserver
#else

    public interface IObserver
#endif
    {
        /// <summary>
        /// Notifies the change of the object
        /// </summary>
        /// <param name="anObject">
        /// object to notify
        /// </param>
        void Notify(object anObject);
    }
}
