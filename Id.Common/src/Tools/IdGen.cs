/*
 * Builds a 15-character id from the 62 ASCII letters and digits, shuffled by sorting on new Guids.
 * No character appears twice in one id.
 */
using System.Text;

namespace Id.Common.Tools
{
    public static class IdGen
    {
        public static string GetId()
        {
            var str = new StringBuilder();
            Enumerable.Range(65, 26).Select(e => ((char)e).ToString())
                .Concat(Enumerable.Range(97, 26).Select(e => ((char)e).ToString()))
                .Concat(Enumerable.Range(0, 10).Select(e => (e.ToString())))
                .OrderBy(e => Guid.NewGuid())
                .Take(15).ToList().ForEach(e=>
                {
                    str.Append(e);
                });
            return str.ToString();
        }
    }
}
