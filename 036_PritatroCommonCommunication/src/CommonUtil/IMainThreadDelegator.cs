using System;

namespace Pritatro.Common.Communication.CommonUtil
{
    /// <summary>
    /// Runs an action on the program's main (UI) thread (MainThreadDelegator: the application's
    /// dispatcher).
    /// </summary>
    public interface IMainThreadDelegator
    {
        void Invoke(Action action);
    }
}
