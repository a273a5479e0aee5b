using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Marc;

/// <summary>
/// Request body carrying the belons or marcs to submit.
/// </summary>
public class MarcSubmitModel
{
    [JsonPropertyName("marcs")]
    public IList<MarcInfo> Marcs { get; set; }
}
