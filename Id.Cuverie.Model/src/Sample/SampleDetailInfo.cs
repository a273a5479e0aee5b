using System.Globalization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Information sur une analyse au sein d'un échantillon
/// </summary>
public class SampleDetailInfo
{
	/// <summary>
	/// Numéro de l'échantillon associé
	/// </summary>
	[JsonPropertyName("numeroEchantillon")]
	[JsonReadOnly]
	public string? SampleNumber { get; set; }

	/// <summary>
	/// Numéro de la donnée d'analyse (auto-incrémenté)
	/// </summary>
	[JsonPropertyName("numeroAnalyse")]
	[JsonReadOnly]
	public string? AnalysisNumber { get; set; }

	/// <summary>
	/// Code de l'analyse
	/// </summary>
	[JsonPropertyName("codeAnalyse")]
	public string? Analysis { get; set; }

	/// <summary>
	/// Date de l'analyse
	/// </summary>
	[JsonPropertyName("dateAnalyse")]
	public DateTime? AnalysisDate { get; set; }

	/// <summary>
	/// Valeur de l'analyse
	/// </summary>
	[JsonPropertyName("valeurAnalyse")]
	public string? Value { get; set; }

	/// <summary>
	/// Renvoyer la valeur! attention, throw si champs vide
	/// </summary>
	/// <returns></returns>
	/// <exception cref="FormatException"></exception>
	public decimal GetDecimalValue()
	{
		// The invariant culture is tried first, so "12.5" parses as 12.5 under any server culture.
		// The current culture is only a fallback, for input such as "12,5" under a French culture.
		if (decimal.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var value)) return value;
		// Under a French culture, "1,234" reaches this step and reads as 1.234. A thousands-style
		// string therefore depends on the server culture.
		if (decimal.TryParse(Value, NumberStyles.Float, CultureInfo.CurrentCulture, out value)) return value;
		// Null, empty and non-numeric values all end here. Callers must check Value before calling
		// if a missing result is allowed.
		throw new FormatException($"Value {Value} is not a numeric");
	}
}
