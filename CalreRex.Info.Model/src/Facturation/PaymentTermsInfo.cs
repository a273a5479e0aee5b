using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation;

/// <summary>
/// Breakdown of a renewal timeline: who is paid, how, and on which account.
/// </summary>
public class PaymentTermsInfo
{
	[JsonPropertyName("tiers")]
	public string Third { get; set; }

	[JsonPropertyName("montantNet")]
	public double? Net { get; set; }

	[JsonPropertyName("modeReglement")]
	public string PaymentChoice { get; set; }

	[JsonPropertyName("compte")]
	public BankAccount Account { get; set; }
}
