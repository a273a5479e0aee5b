/*
 * Small summaries embedded in deadline views: company, third, their bank accounts and the deposit
 * a deadline sits in. The company account adds a ventilation string, and only the third's Bic is
 * annotated nullable.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation.Dues;

public class CompanyOverview
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("nom")]
    public string Name { get; set; }
}

public class CompanyBankAccountOverview
{
    [JsonPropertyName("iban")]
    public string Iban { get; set; }

    [JsonPropertyName("bic")]
    public string Bic { get; set; }

    [JsonPropertyName("ventilation")]
    public string Ventilation { get; set; }
}

public class ThirdOverview
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("nom")]
    public string Name { get; set; }

    [JsonPropertyName("civilite")]
    public string Title { get; set; }
}

public class ThirdBankAccountOverview
{
    [JsonPropertyName("iban")]
    public string Iban { get; set; }

    [JsonPropertyName("bic")]
    public string? Bic { get; set; }
}

/// <summary>
/// Deposit holding a deadline; until it is read only DetailIdentifier is set.
/// </summary>
public class DepositOverviewInfo
{
    /// <summary>
    /// The other five properties keep their defaults until then: null strings and
    /// DateOnly.MinValue.
    /// </summary>
    [JsonPropertyName("identifiantDetail")]
    public string DetailIdentifier { get; set; }

    [JsonPropertyName("typeDocument")]
    public string DocumentType { get; set; }

    [JsonPropertyName("numeroDocument")]
    public string DocumentNumber { get; set; }

    /// <summary>
    /// A payment method code, not the PaymentMethodInfo object that the deposit snapshot embeds.
    /// </summary>
    [JsonPropertyName("modeReglement")]
    public string PaymentMethodCode { get; set; }

    [JsonPropertyName("dateRemise")]
    public DateOnly DepositDate { get; set; }

    [JsonPropertyName("dateValeur")]
    public DateOnly ValueDate { get; set; }
}
