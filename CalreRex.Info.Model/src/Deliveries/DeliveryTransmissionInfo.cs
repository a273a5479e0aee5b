using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Deliveries;

/// <summary>
/// Settings of one delivery transmission channel, including an export directory and file name as
/// well as an API address and key, so a channel may target either a file or a remote API.
/// </summary>
public class DeliveryTransmissionInfo
{
  #region Constructor
  /// <summary>
  /// Order is unsigned and maps to "ordreRestitution"; a negative value in the JSON fails
  /// deserialization instead of being clamped.
  /// </summary>
  public DeliveryTransmissionInfo()
  {
    // Nothing to initialize
  }
  #endregion

  #region Properties
  /// <summary>
  /// Collects the code.
  /// </summary>
  [JsonPropertyName("code")]
  public string Code { get; set; }

  /// <summary>
  /// Collects the label.
  /// </summary>
  [JsonPropertyName("libelle")]
  public string Label { get; set; }

  /// <summary>
  /// Collects the shortlabel.
  /// </summary>
  [JsonPropertyName("libelleReduit")]
  public string ShortLabel { get; set; }

  /// <summary>
  /// Collects the editing label.
  /// </summary>
  [JsonPropertyName("libelleEdition")]
  public string EditingLabel { get; set; }

  /// <summary>
  /// Collects the exchange type.
  /// </summary>
  [JsonPropertyName("typeEchange")]
  public string ExchangeType { get; set; }

  /// <summary>
  /// Collects the export directory.
  /// </summary>
  [JsonPropertyName("repertoireExport")]
  public string ExportDirectory { get; set; }

  /// <summary>
  /// Collects the filename.
  /// </summary>
  [JsonPropertyName("nomFichier")]
  public string FileName { get; set; }

  /// <summary>
  /// Collects the api URL.
  /// </summary>
  [JsonPropertyName("urlApi")]
  public string ApiUrl { get; set; }

  /// <summary>
  /// Collects the api key.
  /// </summary>
  [JsonPropertyName("cleApi")]
  public string ApiKey { get; set; }

  /// <summary>
  /// Collects the transmitter identifier.
  /// </summary>
  [JsonPropertyName("identifiantEmetteur")]
  public string TransmitterIdentifier { get; set; }

  /// <summary>
  /// Collects the order.
  /// </summary>
  [JsonPropertyName("ordreRestitution")]
  public uint Order { get; set; }

  /// <summary>
  /// Collects the active data.
  /// </summary>
  [JsonPropertyName("donneeActive")]
  public bool ActiveData { get; set; }

  /// <summary>
  /// Collects the creation trace.
  /// </summary>
  [JsonPropertyName("traceCreation")]
  public string CreationTrace { get; set; }

  /// <summary>
  /// Collects the modification trace.
  /// </summary>
  [JsonPropertyName("traceModification")]
  public string ModificationTrace { get; set; }
  #endregion
}
