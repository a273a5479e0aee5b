/*
 * Request body carrying the advancement header to update.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp;

public class UpdateAdvancementModel {

    [JsonPropertyName("avancement")]
    public AdvancementHeaderInfo Advancement { get; set; }

}
