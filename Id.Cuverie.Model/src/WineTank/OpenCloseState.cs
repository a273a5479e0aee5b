using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.WineTank;

/// <summary>
/// Open or close state.
/// </summary>
[JsonConverter(typeof(StringEnumConverter<OpenCloseState>))]
public enum OpenCloseState
{
    /// <summary>
    /// Opened state.
    /// </summary>
    [EnumMember( Value = "O" )] Opened = 0,
    /// <summary>
    /// Closed state.
    /// </summary>
    [EnumMember( Value = "F" )] Closed = 1,
    /// <summary>
    /// Undetermined.
    /// </summary>
    [EnumMember( Value = "" )] Undetermined = 2,
}
