using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Movement.Common;

/// <summary>
/// State of a movement operation
/// </summary>
[JsonConverter( typeof( StringEnumConverter<MovementAction> ) )]
public enum MovementAction
{
    /// <summary>
    /// Indicates the movement is in create mode.
    /// </summary>
    [EnumMember( Value = "C" )] Creation,

    /// <summary>
    /// Indicates the movement is in edit mode.
    /// </summary>
    [EnumMember( Value = "M" )]  Modification,

    /// <summary>
    /// Indicates the movement is in delete mode.
    /// </summary>
    [EnumMember( Value = "S" )]  Deletion,
}
