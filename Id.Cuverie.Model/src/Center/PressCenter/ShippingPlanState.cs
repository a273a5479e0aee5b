using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Center.PressCenter
{
    /// <summary>
    /// State of press shipping plan for the press operation
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter<ShippingPlanState>))]
    public enum ShippingPlanState
    {
        /// <summary>
        /// Undefined shipping plan.
        /// </summary>
        [EnumMember( Value = "" )] Undefined = 0,
        /// <summary>
        /// Planned shipping plan.
        /// </summary>
        [EnumMember( Value = "P" )] Planned = 1,
        /// <summary>
        /// Departure of the shipping plan.
        /// </summary>
        [EnumMember( Value = "D" )] Departure = 2,
        /// <summary>
        /// Shipped shipping plan.
        /// </summary>
        [EnumMember( Value = "E" )] Shipped = 3
    }
}
