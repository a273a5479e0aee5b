/*
 * Replaces tags, written as '@' followed by a provider tag name, with the provider's values for a
 * data object.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Id.Common.Text.Fusion
{
	public class TextTagMerger<T>
	{
		private ITagValueProvider<T> provider;

		public TextTagMerger(ITagValueProvider<T> provider)
		{
			this.provider = provider;
		}

		public async Task<string> ReplaceTags(string text, T data)
		{
			var tags = provider.GetTags();							
			// Longer tags are tried first, so with tags Name and NameFull, the text @NameFull
			// takes NameFull rather than Name followed by Full.
			tags = tags.OrderByDescending(x => x.Length).ToList();
			// With a provider that has no tags, Max throws InvalidOperationException.
			int maxTagLength = tags.Max(x => x.Length);

			var result = new StringBuilder();
			int currentPos = text.IndexOf('@');
			int startPos = 0;
			int length = text.Length;

			while (currentPos >= 0)
			{
				
				result.Append(text.Substring(startPos, currentPos-startPos));
				startPos = currentPos + 1;
				
				var hit = false;

				foreach (var tag in tags)
				{
					if (startPos + tag.Length > length)
					{
						continue;
					}

					var t = text.Substring(startPos, tag.Length);
					// Matching ignores case, and the provider's own spelling of the tag is what
					// GetValue receives.
					if (tag.Equals(t, StringComparison.OrdinalIgnoreCase))
					{
						var replacement = await provider.GetValue(data, tag).ConfigureAwait(false);
						result.Append(replacement);
						startPos += tag.Length;
						hit = true;						
						break;
					}
				}

				if (!hit)
				{
					// An '@' that no tag follows is copied unchanged.
					result.Append("@");
				}

				currentPos = text.IndexOf("@", currentPos + 1);
			}

			result.Append(text.Substring(startPos));

			return result.ToString();
		}

		
	}
}
