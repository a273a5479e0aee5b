/*
 * Describes an oenological product inventory header with its detail rows, plus two nested enums
 * for its type and status, each routed through StringEnumConverter and each member tagged with a
 * short Description code.
 */
using Id.Common.Serialization;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.OenologicalProduct;

public class OenologicalProductInventoryHeaderInfo
{
    [JsonPropertyName("numero"), JsonReadOnly]
    public string InventoryNumber { get; set; }

    [JsonPropertyName("nom")]
    public string Label { get; set; }

    /// <summary>
    /// Non-nullable, so an omitted key binds to DateTime.MinValue; the sending and validation
    /// instants are nullable and stay null until set.
    /// </summary>
    [JsonPropertyName("dateHeure")]
    public DateTime InventoryInstant { get; set; }

    [JsonPropertyName("type")]
    public InventoryType Type { get; set; }

    [JsonPropertyName("createur"), JsonReadOnly]
    public string Creator { get; set; }

    [JsonPropertyName("realisateur")]
    public string Operator { get; set; }

    /// <summary>
    /// An omitted status binds to the default enum value, Created, and an omitted type to Manual,
    /// since both are the first members.
    /// </summary>
    [JsonPropertyName("statut")]
    public InventoryStatus Status { get; set; }

    [JsonPropertyName("dateHeureCreation"), JsonReadOnly]
    public DateTime CreationInstant { get; set; }

    [JsonPropertyName("dateHeureEnvoi"), JsonReadOnly]
    public DateTime? SendingInstant { get; set; }

    [JsonPropertyName("dateHeureValidation"), JsonReadOnly]
    public DateTime? ValidationInstant { get; set; }

    [JsonPropertyName("detailInventaire")]
    public IList<OenologicalProductInventoryDetailInfo> InventoryDetails { get; set; }

    /// <summary>
    /// Nested in the class, so outside code names it
    /// OenologicalProductInventoryHeaderInfo.InventoryType.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<InventoryType>))]
    public enum InventoryType
    {
        [System.ComponentModel.Description("M")]
        Manual,

        [System.ComponentModel.Description("A")]
        Automatic
    }

    [JsonConverter(typeof(StringEnumConverter<InventoryStatus>))]
    public enum InventoryStatus
    {
        [System.ComponentModel.Description("CRE")]
        Created,

        [System.ComponentModel.Description("ENV")]
        Sent,

        [System.ComponentModel.Description("ENC")]
        Running,

        [System.ComponentModel.Description("VAL")]
        Valid
    }
}
