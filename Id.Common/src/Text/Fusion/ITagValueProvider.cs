using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Common.Text.Fusion
{
    /// <summary>
    /// Supplies the tags a text may hold and the value of each tag for a data object.
    /// </summary>
    public interface ITagValueProvider<T>
    {
        IList<string> GetTags();

        Task<string> GetValue(T data, string tag);
    }
}
