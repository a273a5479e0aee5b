/*
 * Lists everything one palette is linked to: the batches it is associated with, each with a
 * quantity and an optional time, and the weighing bills tied to it, each with a center, a bill
 * number and a weight.
 */
using CalreRex.Info.Model.Harvest;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.HarvestFollowUp.Dock;

public class PaletteBatchAssociationInfo {

    [JsonPropertyName("palette")]
    public String? PaletteId { get; set; }

    [JsonPropertyName("lots")]
    public IList<BatchAssociation>? Batches { get; set; }

    [JsonPropertyName("bonsPesee")]
    public IList<WeighingBillAssociation>? WeighingBills { get; set; }

    /// <summary>
    /// Identifies the batch by a GrapeBatchIdentifier rather than a plain batch number string.
    /// </summary>
    public class BatchAssociation {
        [JsonPropertyName("lot")]
        public GrapeBatchIdentifier Batch { get; set; }

        [JsonPropertyName("quantite")]
        public Decimal Quantity { get; set; }

        [JsonPropertyName("dateHeureAssociation")]
        public DateTime? Assignment { get; set; }
    }

    /// <summary>
    /// Weight is a decimal per bill; nothing here checks the bill weights against the batch
    /// quantities.
    /// </summary>
    public class WeighingBillAssociation {
        [JsonPropertyName("centre")]
        public String Center { get; set; }

        [JsonPropertyName("numeroBon")]
        public String WeighingBillNumber { get; set; }

        [JsonPropertyName("poids")]
        public Decimal Weight { get; set; }
    }

}
