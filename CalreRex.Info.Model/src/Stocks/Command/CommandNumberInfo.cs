using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Stocks.Command
{
  /// <summary>Numéro d'une commande : type de document et numéro dans ce type.</summary>
  public class CommandNumberInfo : System.ICloneable
  {
    /// <summary>Le type de document.</summary>
    [JsonPropertyName("typeDocument")]
    public string DocumentType { get; set; }

    /// <summary>Le numéro de la commande.</summary>
    [JsonPropertyName("numero")]
    public string Number { get; set; }

    /// <summary>Renvoie une copie de cet objet.</summary>
    public object Clone()
    {
      return this.MemberwiseClone();
    }
  }
}
