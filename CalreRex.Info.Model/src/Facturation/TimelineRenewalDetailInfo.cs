using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Facturation;

/// <summary>
/// One timeline of a renewal for a third, buyer and press. Date is a non-nullable DateTime, so a
/// missing "date" reads as DateTime.MinValue. SubjectToVat and VatSuspended are nullable, so null
/// stays distinct from false.
/// </summary>
public class TimelineRenewalDetailInfo
{
	/// <summary>
	/// Gets or sets code of the third.
	/// </summary>
	[JsonPropertyName("tiers")]
	public string Third { get; set; }


	/// <summary>
	/// Gets or sets code of buyer.
	/// </summary>
	[JsonPropertyName("acheteur")]
	public string Buyer { get; set; }


	/// <summary>
	/// Gets or sets code of press.
	/// </summary>
	[JsonPropertyName("pressoir")]
	public string Press { get; set; }


	/// <summary>
	/// Gets or sets timeline date.
	/// </summary>
	[JsonPropertyName("date")]
	public DateTime Date { get; set; }


	/// <summary>
	/// Gets or sets amounts.
	/// </summary>
	[JsonPropertyName("montants")]
	public TimelineAmountInfo Amounts { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether the amount is subject to VAT.
	/// </summary>
	[JsonPropertyName("assujettissement")]
	public bool? SubjectToVat { get; set; }


	/// <summary>
	/// Gets or sets a value indicating whether the VAT is suspended.
	/// </summary>
	[JsonPropertyName("suspension")]
	public bool? VatSuspended { get; set; }


	/// <summary>
	/// Gets or sets breakdown.
	/// </summary>
	[JsonPropertyName("ventilation")]
	public PaymentTermsInfo Ventilation { get; set; }
}
