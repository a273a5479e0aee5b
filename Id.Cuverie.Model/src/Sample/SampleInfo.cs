using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Information de base sur un échantillon
/// </summary>
public class SampleInfo
{
	/// <summary>
	/// Numéro séquentiel de l'échantillon
	/// </summary>
	[JsonPropertyName("numeroEchantillon")]
	[JsonReadOnly]
	public string? SampleNumber { get; set; }

	/// <summary>
	/// Code du type d'échantillon
	/// </summary>
	[JsonPropertyName("typeEchantillon")]
	public string? SampleType { get; set; }

	/// <summary>
	/// Indique si l'échantillon a été calculé
	/// </summary>
	[JsonPropertyName("echantillonCalcule")]
	[JsonReadOnly]
	public bool CalculatedSample { get; set; }

	/// <summary>
	/// Code du groupe d'analyse associé à l'échantillon
	/// </summary>
	[JsonPropertyName("codeGroupeAnalyse")]
	public string? AnalysisGroup { get; set; }

	/// <summary>
	/// Date de création de l'échantillon
	/// </summary>
	[JsonPropertyName("dateHeureCreation")]
	public DateTime? CreationDateTime { get; set; }

	/// <summary>
	/// Date de saisie de premier résultat d'analyse de l'échantillon
	/// </summary>
	[JsonPropertyName("dateSaisie")]
	public DateTime? InputDateTime { get; set; }

	/// <summary>
	/// Numéro du lot
	/// </summary>
	[JsonPropertyName("numeroLot")]
	public string? BatchNumber { get; set; }

	/// <summary>
	/// Numéro de verre dans le lot
	/// </summary>
	[JsonPropertyName("numeroVerre")]
	public string? GlassNumber { get; set; }

	/// <summary>
	/// Code du site
	/// </summary>
	[JsonPropertyName("codeSite")]
	public string? Site { get; set; }

	/// <summary>
	/// Code de la cuve associée à l'échantillon
	/// </summary>
	[JsonPropertyName("codeCuve")]
	public string? WineTank { get; set; }

	/// <summary>
	/// Code du produit associé à l'échantillon
	/// </summary>
	[JsonPropertyName("codeProduit")]
	public string? Product { get; set; }

	/// <summary>
	/// Code du stade de l'échantillon
	/// </summary>
	[JsonPropertyName("codeStade")]
	public string? Stage { get; set; }

	/// <summary>
	/// Code du partenaire du type labo externe
	/// </summary>
	[JsonPropertyName("codeLaboExterne")]
	public string? ExternalLaboratory { get; set; }

	/// <summary>
	/// Volume de l'échantillon
	/// </summary>
	[JsonPropertyName("volume")]
	public decimal Volume { get; set; }

	/// <summary>
	/// Observations de l'échantillon
	/// </summary>
	[JsonPropertyName("observations")]
	public string? Observations { get; set; }

	/// <summary>
	/// Première valeur d'observations complémentaires associée à l'échantillon
	/// </summary>
	[JsonPropertyName("observationsComplementaires1")]
	public string? AdditionalObservations1 { get; set; }

	/// <summary>
	/// Deuxième valeur d'observations complémentaires associée à l'échantillon
	/// </summary>
	[JsonPropertyName("observationsComplementaires2")]
	public string? AdditionalObservations2 { get; set; }

	/// <summary>
	/// Numéro de session de dégustation
	/// </summary>
	[JsonPropertyName("numeroDegustation")]
	[JsonReadOnly]
	public string? TastingNumber { get; set; }

	/// <summary>
	/// Ordre des analyses dans le calcul (SAMPLE-1171)
	/// </summary>
	[JsonPropertyName("ordreAnalysesCalculees")]
	public string? CalculationOrder { get; set; }
	
	/// <summary>
	/// Nom du fichier d'import (SAMPLE-1058)
	/// </summary>
	[JsonPropertyName("nomFichierImporte")]
	[JsonReadOnly]
	public string? InputFile { get; set; }

	/// <summary>
	/// Indique si l'étiquette de lot ou de verre a déjà été imprimée (SAMPLE-1034)
	/// </summary>
	[JsonPropertyName("etiquettesEditees")]
	[JsonReadOnly]
	public bool EditedLabel { get; set; }

	/// <summary>
	/// Liste des détails d'échantillons associés
	/// </summary>
	[JsonPropertyName("details")]
	public IList<SampleDetailInfo>? Details { get; set; }

	/// <summary>
	/// Permet de modifier/ajouter une analyse dans le détail de l'échantillon
	/// </summary>
	/// <param name="code"></param>
	/// <param name="value"></param>
	/// <param name="date"></param>
	public void SetAnalysis(string code, string value, DateTime? date = null)
	{
		// Details is created on first use, so calling this on a sample loaded without details
		// still records the analysis.
		Details ??= new List<SampleDetailInfo>();
		// Matching uses string.Equals, so analysis codes compare case-sensitively and
		// culture-insensitively. A detail whose Analysis is null makes this lookup throw
		// NullReferenceException, so every entry in Details needs a code.
		var existing = Details.FirstOrDefault(d => d.Analysis.Equals(code));
		// A new detail is added only when no existing entry has this code. With that rule,
		// repeated calls for one code keep a single entry per code, provided the list started with
		// none duplicated.
		if (existing == null)
		{
			// The new detail takes the sample's current SampleNumber, so set SampleNumber before
			// adding analyses. Setting it afterwards leaves these details with the old value.
			existing = new SampleDetailInfo
			{
				SampleNumber = SampleNumber,
				Analysis = code,
				Value = value,
				AnalysisDate = date
			};
			Details.Add(existing);
		}
		else
		{
			// Value and date are both overwritten. Passing no date clears any date stored before.
			existing.Value = value;
			existing.AnalysisDate = date;
		}
	}

	/// <summary>
	/// Permet de récupérer une analyse et ses valeurs dans l'échantillon
	/// </summary>
	/// <param name="code"></param>
	/// <returns></returns>
	public SampleDetailInfo? GetAnalysis(string code)
	{
		// Returns null when Details is null or holds no detail with this code. As in SetAnalysis,
		// a detail with a null Analysis makes this throw.
		return Details?.FirstOrDefault(d => d.Analysis.Equals(code));
	}
}
