using System;
using System.Text.Json.Serialization;
using CalreRex.Info.Model.Entities;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Décrit les informations de facturation d'une commande.</summary>
  public class StockCommandBillingInfo : System.ICloneable
  {
    /// <summary>La société de facturation.</summary>
    [JsonPropertyName("societe")]
    public string BillingCompany { get; set; }

    /// <summary>Le type de tiers de facturation.</summary>
    [JsonPropertyName("typeTiers")]
    public ShortThirdType ThirdType { get; set; }

    /// <summary>L'échéance de facturation.</summary>
    [JsonPropertyName("echeance")]
    public string Timeline { get; set; }

    /// <summary>L'année de facturation.</summary>
    [JsonPropertyName("anneeFacturation")]
    public string BillingYear { get; set; }

    /// <summary>L'identifiant de la commande de facturation.</summary>
    [JsonPropertyName("identifiantCommande")]
    [Id.Common.Serialization.JsonReadOnly]
    public string BillIdentifier { get; set; }

    /// <summary>Renvoie une copie de cet objet.</summary>
    public object Clone()
    {
      // A shallow copy is enough here: every field is a string or the ShortThirdType value, so the
      // copy shares no mutable state with the source as long as ShortThirdType stays a value type.
      return this.MemberwiseClone();
    }
  }
}
