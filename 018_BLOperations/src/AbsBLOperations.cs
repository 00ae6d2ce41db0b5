/*
 * Base for runnable operations: subclasses implement Execute and may report a result through
 * OnOperationCompleted, which forwards it to the callback only when one is set.
 */
using System;

namespace BL.Operations
{
    public abstract class AbsBLOperations
    {
        public Action<object> RunOperationCompletedCallBack { get; set; }

        public abstract void Execute();

        public virtual bool CanExecute()
        {
            return true;
        }

        public void OnOperationCompleted(object arg)
        {
            if (RunOperationCompletedCallBack != null)
            {
                RunOperationCompletedCallBack(arg);
            }
        }
    }
}
