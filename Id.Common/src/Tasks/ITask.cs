/*
 * Contract for a named unit of work that TaskRunner executes.
 */
namespace Id.Common.Tasks
{
	public interface ITask
	{
		string Name { get; }
		void Run();
	}
}
