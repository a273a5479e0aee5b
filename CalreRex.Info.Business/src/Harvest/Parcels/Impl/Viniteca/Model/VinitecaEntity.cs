/*
 * Holds one Viniteca entity read from JSON, with the code from "entityCode" and the label from
 * "entityLabel" going into EntityName.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca.Model
{
    /// <summary>
    /// Represent the result for entity
    /// </summary>
    public class VinitecaEntity
    {
        [JsonPropertyName("entityCode")]
        public string EntityCode { get; set; }
        [JsonPropertyName("entityLabel")]
        public string EntityName { get; set; }
    }
}
