/*
 * Carries one entity code, mapped to the JSON key "entityCode".
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca.Model;

public class EntityAuthorization {
    /// <summary>
    /// This fixed key overrides any serializer naming policy.
    /// </summary>
    [JsonPropertyName("entityCode")]
    public string EntityCode { get; set; }
}
