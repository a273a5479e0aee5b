/*
 * Identifies a contract by year, company and contract number; unlike the other models here, its
 * JSON keys start with a capital letter.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation;

public class BaseContractInfo {

    [JsonPropertyName("Annee")]
    public String? Year { get; set; }

    [JsonPropertyName("Societe")]
    public String? Company { get; set; }

    [JsonPropertyName("NumCtt")]
    public String? ContractNumber { get; set; }

}
