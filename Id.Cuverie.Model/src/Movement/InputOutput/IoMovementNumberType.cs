using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Movement.InputOutput
{
    /// <summary>
    /// Input / output movement number types.
    /// </summary>
    [JsonConverter( typeof( StringEnumConverter<IoMovementNumberType> ) )]
    public enum IoMovementNumberType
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
        [EnumMember( Value = "U" )] WineOutlet
    }

}
