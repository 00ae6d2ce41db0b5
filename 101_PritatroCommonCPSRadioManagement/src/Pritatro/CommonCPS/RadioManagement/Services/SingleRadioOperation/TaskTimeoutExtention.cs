/*
 * Polls a condition on a background task with a time limit, then reports the outcome on the WPF
 * dispatcher thread. TaskStart starts the task on the default scheduler and blocks its caller
 * until the poll ends or TimeOut passes. Completion runs ContinueAction; a timeout cancels the
 * poll and runs TimeOutAction.
 */
namespace Pritatro.CommonCPS.RadioManagement.Services.SingleRadioOperation
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;

    public class TaskInOrOutTimeObj<T>
    {
        public TaskInOrOutTimeObj()
        {
            // With T = bool this default is false, so the poll keeps running until the condition
            // returns true.
            this.UnexceptedValue = default(T);
        }

        public T UnexceptedValue { get; set; }

        public TimeSpan TimeOut { get; set; }

        public Func<T> ConditionAction { get; set; }

        public Action ContinueAction { get; set; }

        public Action TimeOutAction { get; set; }
    }

    public static class TaskExtessions
    {
        /// <summary>
        /// The receiver is unused; this only lets any object start the same TaskStart call.
        /// </summary>
        public static void TaskAction<T>(this object _base, TaskInOrOutTimeObj<T> taskTimeOutObj)
        {
            TaskStart(taskTimeOutObj);
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        public static void TaskStart<T>(TaskInOrOutTimeObj<T> taskTimeOutObj)
        {
            TaskScheduler scheduler = TaskScheduler.Default;
            CancellationTokenSource source = new CancellationTokenSource();
            Task tsk = CreateTask(taskTimeOutObj, source);

            tsk.Start(scheduler);

            // If TimeOut is left at its default TimeSpan.Zero, this check returns at once, so the
            // timeout path runs unless the task has already ended.
            if (!tsk.Wait(taskTimeOutObj.TimeOut))
            {
                source.Cancel();
                source.Dispose();
                Application.Current.Dispatcher.Invoke(()=>
                {
                    taskTimeOutObj.TimeOutAction?.Invoke();
                });

                return;
            }

            Application.Current.Dispatcher.Invoke(() =>
            {
                taskTimeOutObj.ContinueAction?.Invoke();
            });
        }

        private static Task CreateTask<T>(TaskInOrOutTimeObj<T> taskTimeOutObj, CancellationTokenSource source)
        {
            return new Task(() =>
            {
                do
                {
                    // ConditionAction is called back to back with no pause. Cancelling here ends
                    // the loop, as does the timeout cancel in TaskStart.
                    if (!taskTimeOutObj.ConditionAction.Invoke().Equals(taskTimeOutObj.UnexceptedValue))
                    {
                        source.Cancel();
                    }
                }
                while (!source.IsCancellationRequested);
            }, source.Token);
        }
    }
}
