/*
 * Base JSON header of a movement, which the input/output, winery and transfer models inherit
 * before adding their own lines. It holds the movement's identity, its instant and site, and a set
 * of boolean flags and status strings that describe what the movement carries and which documents
 * have been printed. IoMovementInfoValidator checks the instant and the site.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement.Common;

/// <summary>
/// Header fields shared by the input/output, winery and transfer movements.
/// </summary>
public abstract class AbstractMovementInfo
{
    [JsonPropertyName("numero")]
    public string MovementNumber { get; set; }

    [JsonPropertyName("annee")]
    public string Year { get; set; }

    /// <summary>
    /// A non-nullable DateTime, so a missing key reads as DateTime.MinValue rather than null.
    /// </summary>
    [JsonPropertyName("dateHeure")]
    public DateTime MovementInstant { get; set; }

    [JsonPropertyName("analyses")]
    public bool WithAnalysis { get; set; }

    [JsonPropertyName("analysesMc")]
    public bool WithAnalysisMc { get; set; }

    [JsonPropertyName("sansComposition")]
    public bool NoComposition { get; set; }

    [JsonPropertyName("destination")]
    public bool WithDestination { get; set; }

    [JsonPropertyName("choixComplet")]
    public bool CompleteChoice { get; set; }

    [JsonPropertyName("statutTailles")]
    public string TaillesStatus { get; set; }

    [JsonPropertyName("site")]
    public string Site { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("docEdite")]
    public bool EditedDocument { get; set; }

    [JsonPropertyName("etqEditee")]
    public bool EditedLabel { get; set; }

    [JsonPropertyName("bonPompEdite")]
    public bool EditedPumpingBill { get; set; }

    [JsonPropertyName("valideCourrier")]
    public bool ValidForMail { get; set; }

    /// <summary>
    /// Volume is a decimal, so it keeps exact decimal digits through JSON with no binary rounding.
    /// </summary>
    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }

    [JsonPropertyName("valide")]
    public bool Valid { get; set; }

    [JsonPropertyName("centrePressurageTop")]
    public string PressCenterFlag { get; set; }

    [JsonPropertyName("centrePressurageNumero")]
    public string PressCenterNumber { get; set; }

    [JsonPropertyName("operation")]
    public string OperationCode { get; set; }
}
