/*
 * Keeps process-wide undo and redo stacks of tasks. AddTask runs a task, pushes it and clears the
 * redo history; Undo and Redo each move one task between the stacks. The manager is inactive until
 * Start, and IsActive is false while a task runs, so calling Undo or Redo from inside a task
 * throws InvalidOperationException. AddTask does not check IsActive and leaves it true afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.UI.CellRangeFill.UndoRedo
{
    public static class UndoManager
    {
        private static readonly Stack<UndoableTask> UndoStack;
        private static readonly Stack<UndoableTask> RedoStack;

        static UndoManager()
        {
            UndoStack = new Stack<UndoableTask>();
            RedoStack = new Stack<UndoableTask>();
        }

        public static bool IsActive { get; private set; }

        public static void Undo()
        {
            if (!CanUndo || !IsActive)
            {
                throw new InvalidOperationException();
            }

            IsActive = false;
            var task = UndoStack.Pop();
            try
            {
                // If a task's Undo throws, both stacks are emptied and the task is dropped, so
                // nothing remains to redo or undo.
                task.Undo();
            }
            catch (Exception)
            {
                Reset();
                task = null;
            }

            if (task != null)
            {
                RedoStack.Push(task);
            }
            IsActive = true;
        }

        public static void Redo()
        {
            if (!CanRedo || !IsActive)
            {
                throw new InvalidOperationException();
            }

            IsActive = false;
            var task = RedoStack.Pop();
            try
            {
                // A failing Do during redo clears both stacks in the same way, and the task is not
                // pushed back.
                task.Do();
            }
            catch(Exception)
            {
                Reset();
                task = null;
            }

            if(task != null)
            {
                UndoStack.Push(task);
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
            RedoStack.Clear();
            UndoStack.Clear();
        }

        public static void AddTask(UndoableTask task)
        {
            IsActive = false;
            try
            {
                task.Do();
            }
            finally
            {
                IsActive = true;
            }
            // Reached only when Do succeeded. A throwing task is never pushed and does not clear
            // the redo stack, while the finally still restores IsActive.
            UndoStack.Push(task);
            RedoStack.Clear();
        }

        public static bool CanUndo => UndoStack.Any();
        public static bool CanRedo => RedoStack.Any();
    }
}
