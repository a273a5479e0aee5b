/*
 * Tabled grape color entry that adds a numeric bacImpression field.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Base
{
    public class ColorGrapeInfo : AbstractTabledInfo
    {
        [JsonPropertyName( "bacImpression" )]
        public double BacImpression { get; set; }
    }
}
