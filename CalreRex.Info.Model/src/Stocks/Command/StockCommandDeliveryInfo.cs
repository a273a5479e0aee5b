using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Décrit les informations de livraison d'une commande.</summary>
  public class StockCommandDeliveryInfo : System.ICloneable
  {
    /// <summary>Le type d'adresse de livraison.</summary>
    [JsonPropertyName("typeAdresse")]
    public DeliveryAddressType AddressType { get; set; }

    /// <summary>Les observations de livraison.</summary>
    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    /// <summary>Les observations de préparation.</summary>
    [JsonPropertyName("observationsPreparation")]
    public string PreparationObservations { get; set; }

    /// <summary>Le véhicule de livraison.</summary>
    [JsonPropertyName("vehicule")]
    public string Vehicle { get; set; }

    /// <summary>Le transporteur.</summary>
    [JsonPropertyName("transporteur")]
    public string Carrier { get; set; }

    /// <summary>Le numéro DSA.</summary>
    [JsonPropertyName("numeroDsa")]
    public string CustomsDocumentNumber { get; set; }

    /// <summary>Renvoie une copie de cet objet.</summary>
    public object Clone()
    {
      // A shallow copy is enough since every field is a string or the DeliveryAddressType value;
      // adding a mutable reference field would require copying it explicitly here.
      return this.MemberwiseClone();
    }
  }
}
