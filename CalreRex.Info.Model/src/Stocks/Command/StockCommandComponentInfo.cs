using System;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Représente un composant en quantité pour un article en stock.</summary>
  public class StockCommandComponentInfo : ICloneable
  {
    /// <summary>Obtient ou définit l'identifiant unique du composant.</summary>
    [JsonPropertyName("identifiant")]
    [Id.Common.Serialization.JsonReadOnly]
    public string Identifier { get; set; }

    /// <summary>Obtient ou définit le numéro de ligne du composant.</summary>
    [JsonPropertyName("numeroLigne")]
    [Id.Common.Serialization.JsonReadOnly]
    public ushort LineNumber { get; set; }

    /// <summary>Obtient ou définit le code de l'article.</summary>
    [JsonPropertyName("article")]
    public string Article { get; set; }

    /// <summary>Obtient ou définit l'emplacement du composant dans le stock.</summary>
    [JsonPropertyName("emplacement")]
    public string Location { get; set; }

    /// <summary>Obtient ou définit l'année associée au composant.</summary>
    [JsonPropertyName("annee")]
    public string Year { get; set; }

    /// <summary>Obtient ou définit le numéro de lot du composant.</summary>
    [JsonPropertyName("lot")]
    public string Batch { get; set; }

    /// <summary>Obtient ou définit la quantité du composant.</summary>
    [JsonPropertyName("quantite")]
    public decimal? Quantity { get; set; }

    /// <summary>Obtient ou définit le libellé du composant.</summary>
    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    /// <summary>Renvoie une copie de cet objet.</summary>
    public object Clone()
    {
      // A shallow copy is enough: the fields are strings, a ushort and a nullable decimal, so no
      // mutable reference is shared. If a collection or class-typed property is added, this must
      // become a deep copy, as in StockCommandArticleInfo.
      return this.MemberwiseClone();
    }
  }
}
