using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Dues;

/// <summary>
/// Période de recherche des échéances d'une société.
/// </summary>
public class SimplePaymentDeadlineFindModel
{
    [JsonPropertyName("dateDebut")]
    public DateOnly? FromDate { get; set; }

    [JsonPropertyName("dateFin")]
    public DateOnly? ToDate { get; set; }
}
