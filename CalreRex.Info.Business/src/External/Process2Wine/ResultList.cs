/*
 * Wraps one page of results: Data holds the items and HasMore carries the hasMore flag. Empty
 * returns a page with an empty list and HasMore false.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.External.Process2Wine
{
    public class ResultList<T>
    {

        [JsonPropertyName("hasMore")] public bool HasMore { get; set; }
        [JsonPropertyName("data")] public IList<T>? Data { get; set; }

        internal static ResultList<T>? Empty()
        {
            return new ResultList<T>() { HasMore = false, Data = new List<T>() };
        }
    }
}
