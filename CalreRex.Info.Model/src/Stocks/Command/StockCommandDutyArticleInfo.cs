using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Décrit l'article de droits associé.</summary>
  public class StockCommandDutyArticleInfo : System.ICloneable
  {
    /// <summary>L'identifiant unique de l'article de droit.</summary>
    [JsonPropertyName("identifiant")]
    [Id.Common.Serialization.JsonReadOnly]
    public string Identifier { get; set; }

    /// <summary>Le numéro de ligne de l'article de droit.</summary>
    [JsonPropertyName("numeroLigne")]
    [Id.Common.Serialization.JsonReadOnly]
    public ushort LineNumber { get; set; }

    /// <summary>Le code de l'article de droit.</summary>
    [JsonPropertyName("article")]
    public string Article { get; set; }

    /// <summary>L'année de l'article de droit.</summary>
    [JsonPropertyName("annee")]
    public string Year { get; set; }

    /// <summary>Le numéro de lot de l'article de droit.</summary>
    [JsonPropertyName("lot")]
    public string Batch { get; set; }

    /// <summary>La quantité de l'article de droit.</summary>
    [JsonPropertyName("quantite")]
    public decimal Quantity { get; set; }

    /// <summary>Renvoie une copie de cet objet.</summary>
    public object Clone()
    {
      // A shallow copy is enough because every field is a string, a ushort or a decimal;
      // StockCommandArticleInfo.Clone relies on this to deep-copy its duty lines.
      return this.MemberwiseClone();
    }
  }
}
