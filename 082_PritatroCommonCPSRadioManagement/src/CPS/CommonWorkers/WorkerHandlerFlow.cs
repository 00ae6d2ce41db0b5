/*
 * Runs a tree of worker flows: every child flow in ParallelFlows is invoked concurrently, and only
 * after all of them finish are the SeriesWorkerHandlers run one at a time in list order. Each
 * series handler gets DoWork and then RunWorkerCompleted carrying any caught error. A failure
 * stops the flow by rethrowing it to the caller. Disposal cascades through the child flows and
 * empties both lists.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.LocalService.ProgressBar;

namespace Pritatro.CommonCPS.RadioManagement.Command.CPS.CommonWorkers
{
    internal class WorkerHandlerFlow : IWorkerHandlerFlow, System.IDisposable
    {
        public List<WorkerHandlerFlow> ParallelFlows { get; } = new List<WorkerHandlerFlow>();
        
        public List<IBackgroundWorkerHandler> SeriesWorkerHandlers { get; } = new List<IBackgroundWorkerHandler>();

        public void Invoke()
        {
            try
            {
                Parallel.ForEach(ParallelFlows, flow => { flow.Invoke(); });
            }
            catch (System.AggregateException aggregateException)
            {
                if (aggregateException.InnerExceptions != null)
                {
                    // Unwraps the aggregate so callers see a failing child's own exception instead
                    // of AggregateException; when several children fail, only the first in
                    // InnerExceptions is thrown.
                    throw aggregateException.InnerExceptions.FirstOrDefault();
                }
                else
                {
                    throw;
                }
            }

            foreach (var handler in SeriesWorkerHandlers)
            {
                // A null entry aborts the run, so no later handler in the list executes.
                if (handler == null)
                {
                    throw new LegacyCommonException(CommonErrorCode.InvalidOperation, "handler");
                }

                System.Exception actionError = null;
                try
                {
                    handler.DoWork(this, null);
                }
                catch (System.Exception error)
                {
                    actionError = error;
                }

                // The completion callback runs whether or not DoWork failed, with a null result
                // and cancelled always false, so the handler can react to its own error.
                RunWorkerCompletedEventArgs args = new RunWorkerCompletedEventArgs(null, actionError, false);
                handler.RunWorkerCompleted(this, args);

                // The error is rethrown only after the completion notification, so the remaining
                // series handlers are skipped.
                if (actionError != null)
                {
                    throw actionError;
                }
            }
        }

        #region IDisposable Support
        private bool _disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    // Each child flow disposes its own children in turn, so the whole tree is
                    // released.
                    ParallelFlows?.ForEach(f => f.Dispose());

                    ParallelFlows?.Clear();
                    SeriesWorkerHandlers?.Clear();
                }

                _disposedValue = true;
            }
        }

        ~WorkerHandlerFlow()
        {
          // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
          Dispose(false);
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
