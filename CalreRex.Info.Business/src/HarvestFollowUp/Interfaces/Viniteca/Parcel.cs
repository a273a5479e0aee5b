/*
 * Describes a parcel inside a transport ticket: a Guid identifier plus a list of quantity entries,
 * each holding a quantity type and an integer quantity.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;


namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca
{
  internal class Parcel
  {
    [JsonPropertyName("parcelId")]
    public System.Guid ParcelId { get; set; }

    [JsonPropertyName("unity")]
    public System.Collections.Generic.IList<ParcelUnity> Unity { get; set; }
  }

  public class ParcelUnity
  {
    [JsonPropertyName("quantityType")]
    public string QuantityType { get; set; }

    [JsonPropertyName("quantity")]
    public int Quantity { get; set; }
  }
}
