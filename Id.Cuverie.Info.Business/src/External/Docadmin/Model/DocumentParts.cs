using System.Text.Json.Serialization;

namespace Id.Cuverie.Info.Business.External.Docadmin.Model;

// Blocks of a document header that this application receives but does not read.
public class DocumentSenderInfo { }

public class DocumentRecipientInfo { }

public class DocumentDeliveryInfo { }

public class DocumentTransitInfo { }

public class DocumentCarrierInfo { }

public class DocumentTransportInfo { }

public class DocumentTransferInfo { }

/// <summary>
/// Marks of a document; a document is deletable only while none is set.
/// </summary>
public class DocumentMarkInfo
{
    [JsonPropertyName("marque")]
    public int Mark { get; set; }

    [JsonPropertyName("marqueMutation")]
    public int MutationMark { get; set; }

    [JsonPropertyName("crau")]
    public string Crau { get; set; }
}
