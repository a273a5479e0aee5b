/*
 * Wraps the batch sheets; the constructor makes Data an empty list, so an absent fichesSuiviLot
 * still yields a list.
 */
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class BatchEditionModel {

    [JsonPropertyName("fichesSuiviLot")]
    public IList<BatchEditionData> Data { get; set; }

    public BatchEditionModel() {
        Data = new List<BatchEditionData>();
    }
}
