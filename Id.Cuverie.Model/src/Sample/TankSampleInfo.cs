using System;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Sample;

/// <summary>
/// Contient les informations sur les analyses liées à une cuve
/// </summary>
public class TankSampleInfo
{
    /// <summary>
    /// Code of the tank the sample was taken from, sent as "tankCode". Like every member of this
    /// contract it is nullable, so a sample may arrive without any tank reference.
    /// </summary>
    [JsonPropertyName("tankCode")]
    public string? TankCode { get; set; }

    /// <summary>
    /// Code de l'analyse
    /// </summary>
    [JsonPropertyName("codAna")]
    public string? CodAna { get; set; }

    /// <summary>
    /// Numéro de l'échantillon pris
    /// </summary>
    [JsonPropertyName("numEch")]
    public string? NumEch { get; set; }

    /// <summary>
    /// Date de l'analyse
    /// </summary>
    [JsonPropertyName("datAna")]
    public DateTime? DatAna { get; set; }

    /// <summary>
    /// Valeur de l'analyse
    /// </summary>
    [JsonPropertyName("sampleValue")]
    public string? SampleValue { get; set; }

}
