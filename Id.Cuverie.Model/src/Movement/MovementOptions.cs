using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement;

/// <summary>
/// Load options of a movement search: sort keys (a leading "-" reverses) and whether the details
/// are loaded.
/// </summary>
public class MovementOptions
{
    [JsonPropertyName("tris")]
    public IList<string> Tris { get; set; }

    [JsonPropertyName("details")]
    public bool Details { get; set; }
}
