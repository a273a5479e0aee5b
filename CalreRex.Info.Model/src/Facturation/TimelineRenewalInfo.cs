using System.Text.Json.Serialization;
using Id.Base.Info.Model;

namespace CalreRex.Info.Model.Facturation;

/// <summary>
/// A renewal of payment schedules for one year, billing model and company, carrying its timelines
/// as a list. Timelines is null when "echeances" is absent from the JSON.
/// </summary>
public class TimelineRenewalInfo
{
	/// <summary>
	/// Gets or sets year.
	/// </summary>
	[JsonPropertyName("annee")]
	public string Year { get; set; }


	/// <summary>
	/// Gets or sets billing model code.
	/// </summary>
	[JsonPropertyName("modele")]
	public string BillingModel { get; set; }


	/// <summary>
	/// Gets or sets company code.
	/// </summary>
	[JsonPropertyName("societe")]
	public string Company { get; set; }


	/// <summary>
	/// Gets or sets company account.
	/// </summary>
	[JsonPropertyName("compteSociete")]
	public BankAccount CompanyAccount { get; set; }


	/// <summary>
	/// Gets or sets buy/sell type code.
	/// </summary>
	[JsonPropertyName("typeAV")]
	public string BuySellType { get; set; }


	/// <summary>
	/// Gets or sets type of the third.
	/// </summary>
	[JsonPropertyName("typeTiers")]
	public InvoicedThirdType ThirdType { get; set; }


	/// <summary>
	/// Gets or sets first label.
	/// </summary>
	[JsonPropertyName("libelle1")]
	public string Label1 { get; set; }


	/// <summary>
	/// Gets or sets second label.
	/// </summary>
	[JsonPropertyName("libelle2")]
	public string Label2 { get; set; }


	/// <summary>
	/// Gets or sets RIB ventilation code.
	/// </summary>
	[JsonPropertyName("ventilationRib")]
	public string RibVentilation { get; set; }


	/// <summary>
	/// Gets or sets timelines.
	/// </summary>
	[JsonPropertyName("echeances")]
	public IList<TimelineRenewalDetailInfo> Timelines { get; set; }
}
