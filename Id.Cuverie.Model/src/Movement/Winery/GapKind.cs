using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Movement.Winery;

/// <summary>
/// Loss / gain for winery movements.
/// </summary>
[JsonConverter( typeof( StringEnumConverter<GapKind> ) )]
public enum GapKind
{
    /// <summary>
    /// Gain of winery movement.
    /// </summary>
    [EnumMember( Value = "G" )] Gain,

    /// <summary>
    /// Loss of winery movement.
    /// </summary>
    [EnumMember( Value = "L" )] Loss
}
