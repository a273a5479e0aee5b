/*
 * Runs the added tasks one after another in insertion order on the calling thread, raising
 * OnTaskStart before each task and OnTaskEnd after it. An exception from a task stops the loop, so
 * that task's end event and all later tasks are skipped.
 */
using System;
using System.Collections.Generic;

namespace Id.Common.Tasks
{
	public class TaskRunner
	{
		public delegate void TaskStartHandler(ITask task, EventArgs e);
		public delegate void TaskEndHandler(ITask task, EventArgs e);

		public event TaskStartHandler OnTaskStart;
		public event TaskEndHandler OnTaskEnd;

		private IList<ITask> tasks;
		public int TaskCount { get { return tasks.Count; } }
				
		public TaskRunner()
		{
			tasks = new List<ITask>();
		}

		public void AddTask(ITask task)
		{
			tasks.Add(task);
		}

		public void Run()
		{
			foreach (var task in tasks)
			{
				if (OnTaskStart != null)
				{
					OnTaskStart(task, EventArgs.Empty);
				}
				
				task.Run();

				if (OnTaskEnd != null)
				{
					OnTaskEnd(task, EventArgs.Empty);
				}
			}
		}
	}
}
