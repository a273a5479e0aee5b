using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Movement;

/// <summary>
/// The type of operation performed on tank traceability sheet.
/// </summary>
[JsonConverter( typeof( StringEnumConverter<TraceabilitySheetOperationKind> ) )]
public enum TraceabilitySheetOperationKind
{
    /// <summary>
    /// No operation type.
    /// </summary>
    [EnumMember( Value = "" )] NotDefined = 0,

    /// <summary>
    /// Settling operation.
    /// </summary>
    [EnumMember( Value = "DEB" )] Settling,

    /// <summary>
    /// Yeasting operation.
    /// </summary>
    [EnumMember( Value = "LEV" )] Yeasting,

    /// <summary>
    /// Chaptalization operation.
    /// </summary>
    [EnumMember( Value = "CHA" )] Chaptalization,

    /// <summary>
    /// Racking (end Fa) operation.
    /// </summary>
    [EnumMember( Value = "SFA" )] RackingFaEnd,

    /// <summary>
    /// Sulphiting operation.
    /// </summary>
    [EnumMember( Value = "SUL" )] Sulphiting,

    /// <summary>
    /// Racking (end Fml) operation.
    /// </summary>
    [EnumMember( Value = "SFM" )] RackingFmlEnd,

    /// <summary>
    /// Stabilization operation.
    /// </summary>
    [EnumMember( Value = "STA" )] Stabilization,

    /// <summary>
    /// Filtration operation.
    /// </summary>
    [EnumMember( Value = "FIL" )] Filtration,
}
