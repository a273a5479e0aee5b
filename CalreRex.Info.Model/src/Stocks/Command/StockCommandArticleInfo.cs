using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Représente un article en stock.</summary>
  public class StockCommandArticleInfo : System.ICloneable
  {
    /// <summary>Obtient ou définit l'identifiant unique de l'article.</summary>
    [JsonPropertyName("identifiant")]
    [Id.Common.Serialization.JsonReadOnly]
    public string Identifier { get; set; }

    /// <summary>Obtient ou définit le numéro de ligne de l'article.</summary>
    [JsonPropertyName("numeroLigne")]
    [Id.Common.Serialization.JsonReadOnly]
    public ushort LineNumber { get; set; }

    /// <summary>Obtient ou définit le code de l'article.</summary>
    [JsonPropertyName("article")]
    public string Article { get; set; }

    /// <summary>Obtient ou définit l'emplacement de l'article dans le stock.</summary>
    [JsonPropertyName("emplacement")]
    public string Location { get; set; }

    /// <summary>Obtient ou définit l'année associée à l'article.</summary>
    [JsonPropertyName("annee")]
    public string Year { get; set; }

    /// <summary>Obtient ou définit le numéro de lot de l'article.</summary>
    [JsonPropertyName("lot")]
    public string Batch { get; set; }

    /// <summary>Obtient ou définit la quantité de l'article.</summary>
    [JsonPropertyName("quantite")]
    public decimal? Quantity { get; set; }

    /// <summary>Obtient ou définit le prix unitaire de l'article.</summary>
    [JsonPropertyName("prixUnitaire")]
    public decimal? UnitPrice { get; set; }

    /// <summary>Obtient ou définit le libellé de l'article.</summary>
    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    /// <summary>Obtient ou définit la liste d'articles en droit associés.</summary>
    [JsonPropertyName("articlesDroit")]
    public IList<StockCommandDutyArticleInfo> DutyArticles { get; set; }

    /// <summary>Renvoie une copie de cet objet.</summary>
    public object Clone()
    {
      // MemberwiseClone copies every scalar field and the string references, which is enough
      // because strings are immutable and Quantity and UnitPrice are value types; only the list
      // needs separate handling.
      StockCommandArticleInfo clone = MemberwiseClone() as StockCommandArticleInfo;

      // A null DutyArticles list stays null in the copy instead of becoming an empty list, so
      // callers can still tell "not loaded" apart from "no duty articles".
      if (this.DutyArticles is not null)
      {
        // A new list is built so that adding or removing entries on the clone never changes the
        // source list, which the shallow copy would otherwise share.
        clone.DutyArticles = new List<StockCommandDutyArticleInfo>();
        foreach (StockCommandDutyArticleInfo dutyArticle in this.DutyArticles)
        {
          // Each duty article is cloned on its own so that editing a line on the copy leaves the
          // original article's duty lines unchanged.
          clone.DutyArticles.Add(dutyArticle.Clone() as StockCommandDutyArticleInfo);
        }
      }

      return clone;
    }
  }
}
