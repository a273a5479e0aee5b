/*
 * Three small summaries nested in deposit snapshots and notices: a third with code, name and
 * civilite, a company with code and name, and a bank account with iban and bic. All values are
 * unvalidated strings.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Deposit;

public class ThirdAbstract
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("nom")]
    public string Name { get; set; }

    [JsonPropertyName("civilite")]
    public string Title { get; set; }
}

public class CompanyAbstract
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("nom")]
    public string Name { get; set; }
}

public class BankAccountOverview
{
    [JsonPropertyName("iban")]
    public string Iban { get; set; }

    [JsonPropertyName("bic")]
    public string Bic { get; set; }
}
