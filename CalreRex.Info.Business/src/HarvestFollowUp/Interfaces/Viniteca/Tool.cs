/*
 * Pairs a tool identifier with its label under the JSON names toolId and toolLabel.
 */
using System.Text.Json.Serialization;


namespace CalreRex.Info.Business.HarvestFollowUp.Interfaces.Viniteca
{
  public class Tool
  {
    [JsonPropertyName("toolId")]
    public string ToolId { get; set; }

    [JsonPropertyName("toolLabel")]
    public string ToolLabel { get; set; }

  }
}
