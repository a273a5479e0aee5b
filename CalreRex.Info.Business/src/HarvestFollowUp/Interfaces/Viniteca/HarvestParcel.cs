/*
 * Carries a parcel identifier and its entity code, serialized under the JSON names parcelId and
 * entityCode.
 */
using System.Text.Json.Serialization;


namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca
{
  public class HarvestParcel
  {
    [JsonPropertyName("parcelId")]
    public string ParcelId { get; set; }

    [JsonPropertyName("entityCode")]
    public string EntityCode { get; set; }
  }
}
