/*
 * Holds a harvest team's id, caption and entity code; the JSON names id and caption differ from
 * the property names.
 */
using System.Text.Json.Serialization;


namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca
{
  public class HarvestTeam
  {
    [JsonPropertyName("id")]
    public string HarvestTeamId { get; set; }

    [JsonPropertyName("caption")]
    public string HarvestTeamLabel { get; set; }

    [JsonPropertyName("entityCode")]
    public string EntityCode { get; set; }
  }
}
