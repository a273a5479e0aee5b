using System;
using Id.Common.Serialization;
using System.Text.Json.Serialization;
using System.Runtime.Serialization;

namespace Id.Cuverie.Model.WineTank;

/// <summary>
/// Origin / destination.
/// </summary>
[Flags]
[JsonConverter( typeof( StringEnumConverter<OriginDestination> ) )]
public enum OriginDestination
{
    /// <summary>
    /// Origin.
    /// </summary>
    [EnumMember( Value = "O" )] Origin = 1,

    /// <summary>
    /// Destination.
    /// </summary>
    [EnumMember( Value = "D" )] Destination = 2,
}
