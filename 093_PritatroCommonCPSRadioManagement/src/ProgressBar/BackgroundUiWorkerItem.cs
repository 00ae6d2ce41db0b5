/*
 * Wraps a work step that runs through the calling thread's WPF dispatcher instead of on a pool
 * thread. It exposes DoWork and RunWorkerCompleted style events, so the queue and the progress
 * service can treat it like a BackgroundWorker item. RunWorker raises UiDoWork and catches
 * anything it throws. It then hands that exception to UiRunWorkerCompleted as the Error of the
 * completion arguments, which is how the progress service learns of a failure. Equality and
 * hashing both come from the display text, so items with the same name and context text count as
 * equal.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using System;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar
{
    public class BackgroundUiWorkerItem : IBackgroundWorkerItem
    {
        public string Name
        {
            get;
        }

        public CpsProgressContext ProgressContext
        {
            get;
        }

        /// <summary>
        /// Fresh for each instance, so unlike Equals it tells apart two items that have the same
        /// display text.
        /// </summary>
        public System.Guid Identifier { get; } = System.Guid.NewGuid();

        public List<System.Guid> PrependWorkItemIds { get; } = new List<System.Guid>();

        public BackgroundUiWorkerItem(CpsProgressContext progressContext, string name)
        {
            Name = name;
            ProgressContext = progressContext;
        }

        public void RunWorker()
        {
            if (null != UiDoWork)
            {
                if (Dispatcher.CurrentDispatcher.CheckAccess())
                {
                    // Invoke is synchronous, so the work and the completion event finish before
                    // RunWorker returns. Background priority lets pending higher-priority
                    // dispatcher work go first.
                    Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, (System.Action)(() =>
                   {
                       try
                       {
                           Exception exceptionHappened = null;

                           try
                           {
                               UiDoWork(this, null);
                           }
                           catch (Exception ex)
                           {
                               exceptionHappened = ex;
                           }

                           // The completion arguments carry no result and have cancelled set to
                           // false. A caught exception becomes their Error instead of escaping, so
                           // subscribers decide how to fail.
                           var eventArgs = new RunWorkerCompletedEventArgs(null, exceptionHappened, false);

                           UiRunWorkerCompleted?.Invoke(this, eventArgs);
                       }
                       catch (Exception)
                       {
                           throw;
                       }
                   }));
                }
                else
                {
                    Exception exception = null;

                    try
                    {
                        UiDoWork(this, null);
                    }
                    catch (Exception ex)
                    {
                        exception = ex;
                    }

                    var eventArgs = new RunWorkerCompletedEventArgs(null, exception, false);

                    UiRunWorkerCompleted?.Invoke(this, eventArgs);
                }
            }
            else
            {
                // With no work handler the completion event still fires, but with null arguments,
                // so a chain waiting on completion moves on. Handlers must accept a null argument.
                UiRunWorkerCompleted?.Invoke(this, null);
            }
        }

        public override string ToString()
        {
            if(!string.IsNullOrEmpty(Name))
            {
                // For example, the name "Read" gives "Read - " followed by the context's own text.
                // A null or empty name falls back to the context text alone.
                return string.Format("{0} - {1}", Name, ProgressContext);
            }else
            {
                return ProgressContext.ToString();
            }
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var item = obj as BackgroundUiWorkerItem;
            return item?.ToString() == ToString();
        }

        public event DoWorkEventHandler UiDoWork;
        public event RunWorkerCompletedEventHandler UiRunWorkerCompleted;
    }
}
