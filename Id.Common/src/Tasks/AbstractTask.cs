/*
 * Base task that fixes its name at construction and leaves Run to subclasses.
 */
namespace Id.Common.Tasks
{
	public abstract class AbstractTask:ITask
	{
		public string Name { get; private set; }

		protected AbstractTask(string name)
		{
			Name = name;
		}

		public abstract void Run();
	}
}
