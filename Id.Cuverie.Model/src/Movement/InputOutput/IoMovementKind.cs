using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Movement.InputOutput;

/// <summary>
/// Input / output movement kinds.
/// </summary>
[JsonConverter( typeof( StringEnumConverter<IoMovementKind> ) )]
public enum IoMovementKind
{
    /// <summary>
    /// Must entry movement.
    /// </summary>
    [EnumMember( Value = "C" )] MustEntry,

    /// <summary>
    /// Belon unloading movement.
    /// </summary>
    [EnumMember( Value = "B" )] BelonUnloading,

    /// <summary>
    /// Must outlet movement.
    /// </summary>
    [EnumMember( Value = "S" )] MustOutlet,

    /// <summary>
    /// Wine entry movement.
    /// </summary>
    [EnumMember( Value = "V" )] WineEntry,

    /// <summary>
    /// Wine outlet movement.
    /// </summary>
    [EnumMember( Value = "U" )] WineOutlet,

    /// <summary>
    /// Shipping plan movement.
    /// </summary>
    [EnumMember( Value = "P" )] ShippingPlan
}
