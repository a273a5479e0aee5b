/*
 * Fixes the key type of the generic entity manager to string.
 */
namespace BriroDor.EntityFramework.Base
{
	/// <summary>Generic entity manager</summary>
	public abstract class AbstractManager<T> : AbstractManager<T, string> where T : class
	{
		public AbstractManager() {}
	}
}
