using System;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Décrit les informations d'export d'une commande.</summary>
  public class StockCommandExportInfo : System.ICloneable
  {
    /// <summary>Le format de l'export.</summary>
    [JsonPropertyName("format")]
    public string Format { get; set; }

    /// <summary>La date et heure de l'export.</summary>
    [JsonPropertyName("dateHeureExport")]
    public DateTime ExportTimestamp { get; set; }

    /// <summary>L'utilisateur ayant effectué l'export.</summary>
    [JsonPropertyName("utilisateur")]
    public string User { get; set; }

    /// <summary>Renvoie une copie de cet objet.</summary>
    public object Clone()
    {
      // DateTime is a value type and the other fields are strings, so a shallow copy already
      // shares nothing mutable.
      return this.MemberwiseClone();
    }
  }
}
