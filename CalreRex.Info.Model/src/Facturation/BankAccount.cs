/*
 * JSON shape of a bank account: an integer number and an optional IBAN string.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation;

public class BankAccount {


    [JsonPropertyName("numero")]
    public Int32 Number { get; set; }

    [JsonPropertyName("iban")]
    public String? Iban { get; set; }
}
