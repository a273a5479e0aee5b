/*
 * Tank shapes; JSON conversion goes through StringEnumConverter, and each member carries an
 * EnumMember code.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.WineTank
{
    /// <summary>
    /// Describes tank shape.
    /// </summary>
    [JsonConverter( typeof( StringEnumConverter<TankShape> ) )]
    public enum TankShape
    {
        /// <summary>
        /// The empty code pairs with the zero default, Undefined.
        /// </summary>
        [EnumMember( Value = "" )]
        Undefined = 0,
        [EnumMember( Value = "C" )]
        Square = 1,
        [EnumMember( Value = "R" )]
        Round = 2
    }
}
