/*
 * One advancement sync entry: the operation, the advancement identifier and its header details.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class SyncAdvancementInfo {

	[JsonPropertyName("op")]
    public SyncOperation Operation { get; set; }
	[JsonPropertyName("identifiant")]
    public String? Identifiant { get; set; }
	[JsonPropertyName("detail")]
    public AdvancementHeaderInfo Detail { get; set; }

}
