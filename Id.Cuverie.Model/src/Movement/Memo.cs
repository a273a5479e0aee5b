/*
 * Shapes a memo payload for System.Text.Json as a tree: MemoModel wraps one optional Memo, whose
 * MemoDetail lists operations and compartments, each holding its own detail rows. Dates and times
 * travel as unparsed strings, so no format is checked when binding. Every JSON key is fixed by
 * JsonPropertyName, so renaming a C# property leaves the wire format unchanged.
 */
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement;

public class Memo
{
    [JsonPropertyName("mvtId")]
    public string MvtId { get; set; }

    /// <summary>
    /// Date and time are kept as two separate strings; nothing in these types joins or validates
    /// them.
    /// </summary>
    [JsonPropertyName("dateDone")]
    public string DateDone { get; set; }

    [JsonPropertyName("timeDone")]
    public string TimeDone { get; set; }

    [JsonPropertyName("memoType")]
    public string MemoType { get; set; }

    [JsonPropertyName("memoComment")]
    public string MemoComment { get; set; }

    [JsonPropertyName("memoDetail")]
    public MemoDetail MemoDetail { get; set; }
}

public class MemoDetail
{
    [JsonPropertyName("mvtId")]
    public string MvtId { get; set; }

    [JsonPropertyName("mvtLabel")]
    public string MvtLabel { get; set; }

    [JsonPropertyName("mvtDate")]
    public string MvtDate { get; set; }

    [JsonPropertyName("mvtTime")]
    public string MvtTime { get; set; }

    [JsonPropertyName("mvtDoneDate")]
    public string MvtDoneDate { get; set; }

    [JsonPropertyName("mvtDoneTime")]
    public string MvtDoneTime { get; set; }

    [JsonPropertyName("mvtOperations")]
    public IList<MemoDetailOperation> MvtOperations { get; set; }

    [JsonPropertyName("tankerCode")]
    public string TankerCode { get; set; }

    [JsonPropertyName("mvtCompartments")]
    public IList<MemoDetailCompartment> MvtCompartments { get; set; }
}

public class MemoDetailCompartment
{
    [JsonPropertyName("compartmentId")]
    public string CompartmentId { get; set; }

    [JsonPropertyName("compartmentDetails")]
    public IList<MemoDetailCompartmentDetail> CompartmentDetails { get; set; }
}

public class MemoDetailCompartmentDetail
{
    [JsonPropertyName("compartmentDetailId")]
    public string CompartmentDetaimId { get; set; }

    /// <summary>
    /// The C# name TankCodeFrom is bound here to the key "tankCptFrom", while
    /// MemoDetailOperationDetail binds the same property name to "tankCodeFrom", so the two classes
    /// do not share one JSON shape.
    /// </summary>
    [JsonPropertyName("tankCptFrom")]
    public string TankCodeFrom { get; set; }

    [JsonPropertyName("productCodeFrom")]
    public string ProductCodeFrom { get; set; }

    [JsonPropertyName("tankCptTo")]
    public string TankCodeTo { get; set; }

    [JsonPropertyName("productCodeTo")]
    public string ProductCodeTo { get; set; }

    [JsonPropertyName("tankState")]
    public string TankState { get; set; }

    /// <summary>
    /// Punching, Quantity and Volume are double, so a missing key reads as 0 and decimal fractions
    /// such as 0.1 are held only approximately.
    /// </summary>
    [JsonPropertyName("punching")]
    public double Punching { get; set; }

    [JsonPropertyName("quantity")]
    public double Quantity { get; set; }

    [JsonPropertyName("volume")]
    public double Volume { get; set; }
}

public class MemoDetailOperation
{
    [JsonPropertyName("operationId")]
    public string OperationId { get; set; }

    [JsonPropertyName("operationCode")]
    public string OperationCode { get; set; }

    [JsonPropertyName("operationDetails")]
    public IList<MemoDetailOperationDetail> OperationDetails { get; set; }
}

public class MemoDetailOperationDetail
{
    [JsonPropertyName("operationDetailId")]
    public string OperationDetailId { get; set; }

    [JsonPropertyName("productCodeFrom")]
    public string ProductCodeFrom { get; set; }

    [JsonPropertyName("productCodeTo")]
    public string ProductCodeTo { get; set; }

    [JsonPropertyName("tankCodeFrom")]
    public string TankCodeFrom { get; set; }

    [JsonPropertyName("tankCodeTo")]
    public string TankCodeTo { get; set; }

    [JsonPropertyName("batch")]
    public string Batch { get; set; }

    [JsonPropertyName("volume")]
    public double Volume { get; set; }
}

public class MemoModel
{
    /// <summary>
    /// Nullable: a body without a "memo" key, or with "memo": null, binds to null rather than to an
    /// empty Memo, so readers must check it.
    /// </summary>
    [JsonPropertyName("memo")]
    public Memo? memo { get; set; }
}
