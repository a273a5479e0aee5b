/*
 * Request body wrapping the list of advancement sync entries.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class SyncAdvancementModel {

    [JsonPropertyName("syncInfos")]
    public IList<SyncAdvancementInfo> SyncInfos { get; set; }

}
