/*
 * Base provider that maps tag names to async value functions, which subclasses register in
 * InitializeTags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Id.Common.Text.Fusion
{
	public abstract class AbstractTagValueProvider<T>:ITagValueProvider<T>
	{
		IDictionary<string, Func<T, Task<string>>> tags;

		public AbstractTagValueProvider()
		{
			tags = new Dictionary<string, Func<T, Task<string>>>();
			// InitializeTags runs from this base constructor, before any subclass constructor
			// body, so it cannot use state set in that body.
			InitializeTags();
		}

		protected abstract void InitializeTags();
		
		protected void AddTag(string tag, Func<T, Task<string>> action)
		{
			// Adding a duplicate tag throws.
			tags.Add(tag, action);
		}

		public IList<string> GetTags()
		{
			return tags.Keys.ToList();
		}

		public async Task<string> GetValue(T data, string tag)
		{			
			// Throws KeyNotFoundException for a tag not registered with exactly this spelling.
			return await tags[tag](data).ConfigureAwait(false);
		}
	}
}
