using System.Text.Json;

namespace CalreRex.Info.Business.External.Viniteca
{
    /// <summary>
    /// Represents a search criteria used in a Vindexa query to select an entity
    /// </summary>
    /// <remarks>
    /// <para>A field value provider may generate several criterias if it has several criteria properties</para>
    /// </remarks>
    public interface IQueryFieldFilter
    {
        /// <summary>Writes the criteria in the current json document</summary>
        /// <remarks>
        /// <para>The property will write an entry named "filter" and store it as a json object into the passed json writer</para>
        /// </remarks>
        public void WriteJson(Utf8JsonWriter jsonWriter);
    }
}
