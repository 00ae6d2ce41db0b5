/*
 * Groups child tasks into one undoable step. Children run as soon as they are added, so the first
 * Do only closes the container. Later Do calls replay the children in order, and Undo reverts them
 * in reverse order.
 */
using System;
using System.Collections.Generic;

namespace Pritatro.CommonCPS.UI.CellRangeFill.UndoRedo
{
    public class ContainerTask : UndoableTask
    {
        private readonly List<UndoableTask> _tasks;

        public ContainerTask(string description)
        {
            IsOpen = true;
            _tasks = new List<UndoableTask>();
            Description = description;
        }

        public bool IsOpen { get; private set; }

        public override void Do()
        {
            if(!IsOpen)
            {
                foreach(var task in _tasks)
                {
                    task.Do();
                }
            }
            else
            {
                IsOpen = false;
            }
        }

        public override void Undo()
        {
            for(int i = _tasks.Count - 1; i >= 0; --i)
            {
                _tasks[i].Undo();
            }
        }

        public void AddTask(UndoableTask task)
        {
            if(task == null) { throw new ArgumentNullException(nameof(task)); }
            // Adding is allowed only before the first Do. A child whose Do throws is not recorded.
            if(!IsOpen) { throw new InvalidOperationException(); }

            task.Do();
            _tasks.Add(task);
        }

        public int TaskCount => _tasks.Count;
    }
}
