/*
 * Keeps one process-wide first-in, first-out queue of commitable tasks, which CommitAll commits
 * together. The manager starts inactive. Start or any AddTask makes it active. Stop blocks
 * CommitAll without emptying the queue, and only Reset clears it. IsActive is false while
 * CommitAll runs, so a commit that calls back into CommitAll throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.UI.CellRangeFill.UndoRedo
{
    public static class CommitManager
    {
        private static Queue<CommitableTask> CommitQueue { get; }

        static CommitManager()
        {
            CommitQueue = new Queue<CommitableTask>();
        }

        public static bool IsActive { get; private set; }

        public static void CommitAll()
        {
            if (!CanCommit || !IsActive)
            {
                throw new InvalidOperationException();
            }

            IsActive = false;
            CommitableTask task = null;

            try
            {
                // Each task is dequeued before it commits, so tasks that already committed are not
                // undone when a later one fails.
                while (CommitQueue.Any())
                {
                    task = CommitQueue.Dequeue();
                    task.Commit();
                }
            }
            catch (Exception)
            {
                // Jump into undo.
                try
                {
                    if(task != null)
                    {
                        task.Undo();
                    }
                }
                catch(Exception)
                {
                    // Ignore
                }

                // After a failure, the failing task is undone, then every task still queued is
                // dequeued and undone. Undo errors are ignored, the queue ends empty, and the
                // original exception is swallowed.
                while (CommitQueue.Any())
                {
                    task = CommitQueue.Dequeue();
                    try
                    {
                        task.Undo();
                    }
                    catch(Exception)
                    {
                        // Ignore
                    }
                }
            }

            IsActive = true;
        }

        public static void Start()
        {
            IsActive = true;
        }

        public static void Stop()
        {
            IsActive = false;
        }

        public static void Reset()
        {
            CommitQueue.Clear();
        }

        public static void AddTask(CommitableTask task)
        {
            IsActive = false;
            CommitQueue.Enqueue(task);
            IsActive = true;
        }

        public static bool CanCommit => IsActive && CommitQueue.Any();
    }
}
