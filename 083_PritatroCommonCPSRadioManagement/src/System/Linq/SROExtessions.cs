/*
 * Provides chaining helpers: IfThen and IfElse pick one of two values by a predicate, and
 * TaskHandle runs work on a thread-pool task while the caller blocks until the whole continuation
 * chain ends.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace System.Linq
{
    public static class SROExtessions
    {
        public static T IfThen<T>(this T source, Func<bool> predicate, T result)
        {
            if (!predicate())
            {
                return source;
            }

            return result;
        }

        /// <summary>
        /// Returns the chosen action without invoking it.
        /// </summary>
        public static Action IfElse<T>(this T source, Func<bool> predicate, Action ifAction, Action elseAction)
        {
            if (!predicate())
            {
                return elseAction;
            }

            return ifAction;
        }

        /// <summary>
        /// Runs startAction, doAction, completedAction and continueAction in that order;
        /// completedAction runs even after exceptionAction, and obj is returned unchanged.
        /// </summary>
        public static T TaskHandle<T>(this T obj, Action doAction, Action startAction, Action completedAction, Action<Exception> exceptionAction, Action continueAction = null)
        {
            Task task = null;
            try
            {
                task = Task.Run(() =>
                    {
                        try
                        {
                            startAction();
                            doAction();
                        }
                        catch (Exception exception)
                        {
                            exceptionAction(exception);
                        }
                    })
                    .ContinueWith(t => completedAction())
                    .ContinueWith(t =>
                    {
                        continueAction?.Invoke();
                        t.Dispose();
                    });

                // Completion may be noticed up to two seconds late because of the sleep.
                while (!task.Wait(2000))
                {
                    Thread.Sleep(2000);
                }
            }
            catch (Exception exception)
            {
                // Exceptions from the continuations surface here through Wait and reach
                // exceptionAction on the UI thread.
                Application.Current.Dispatcher.Invoke(() => exceptionAction(exception));
            }

            return obj;
        }
    }
}
