/*
 * Names a company and a link type for one relation of a third party, patched through
 * ThirdPatch.Relations.
 */
using System.Text.Json.Serialization;

namespace Id.Solrinex.Info.Model.Entities;

public class ThirdLinkInfo
{
    [JsonPropertyName("societe")]
    public string Company { get; set; }
    [JsonPropertyName("type")]
    public string Type { get; set; }
}
