using System.Text.Json.Serialization;
using Id.Cuverie.Model.Common;

namespace Id.Cuverie.Model.Base
{

    /// <summary>
    /// Class model of a vineyard family filter.
    /// </summary>
    public class VineyardFamilyFilterModel
    {
        /// <summary>
        /// The JSON key is "filter" and the property name is lower case too; renaming changes only
        /// the C# side.
        /// </summary>
        [JsonPropertyName("filter")]
        public GenericFilterInfo filter { get; set; }
    }
}
