/*
 * Holds the amounts of one renewal timeline as doubles: four duty-free amounts split by liability
 * and refund status, plus deductions and VAT. These are binary floating-point values, so 0.1 + 0.2
 * gives 0.30000000000000004, and totals should be rounded before they are compared or shown.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation;

/// <summary>
/// Amounts of one timeline of a renewal.
/// </summary>
public class TimelineAmountInfo
{
	[JsonPropertyName("montantHtAssujetti")]
	public double DutyFreeAmount_Liable { get; set; }

	[JsonPropertyName("montantHtSuspendu")]
	public double DutyFreeAmount_Suspended { get; set; }

	[JsonPropertyName("montantHtNonAssujettiNonRemboursable")]
	public double DutyFreeAmount_NonLiableNonRefund { get; set; }

	[JsonPropertyName("montantHtNonAssujettiRemboursable")]
	public double DutyFreeAmount_NonLiableRefund { get; set; }

	[JsonPropertyName("montantRetenues")]
	public double DeductionAmount { get; set; }

	[JsonPropertyName("montantTva")]
	public double VatAmount { get; set; }
}
