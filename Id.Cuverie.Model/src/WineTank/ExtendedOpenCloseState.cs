using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.WineTank
{
    /// <summary>
    /// Extended open or close state.
    /// </summary>
    [JsonConverter( typeof( StringEnumConverter<ExtendedOpenCloseState> ) )]
    public enum ExtendedOpenCloseState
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
        /// State A.
        /// </summary>
        [EnumMember( Value = "A" )] StateA = 2,

        /// <summary>
        /// State B.
        /// </summary>
        [EnumMember( Value = "B" )] StateB = 3,

        /// <summary>
        /// State C.
        /// </summary>
        [EnumMember( Value = "C" )] StateC = 4,

        /// <summary>
        /// State D.
        /// </summary>
        [EnumMember( Value = "D" )] StateD = 5,

        /// <summary>
        /// Undetermined.
        /// </summary>
        [EnumMember( Value = "" )] Undetermined = 6,
    }
}
