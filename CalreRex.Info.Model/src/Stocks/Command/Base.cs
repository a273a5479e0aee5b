/*
 * Declares order billing status and order state. Each starts with a None member that has the empty
 * code, and the other members are coded by whole French words such as NonFacturable or Validee
 * rather than abbreviations.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace CalreRex.Info.Model.Stocks.Command

{
    [JsonConverter(typeof(StringEnumConverter<BillingStatus>))]
    public enum BillingStatus
    {
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "NonFacturable")]
        NotBillable,
        [EnumMember(Value = "Facturable")]
        Billable
    }
    [JsonConverter(typeof(StringEnumConverter<CommandState>))]
    public enum CommandState
    {
        [EnumMember(Value = "")]
        None,
        [EnumMember(Value = "NonValidee")]
        NotValidated,
        [EnumMember(Value = "Validee")]
        Validated,
        /// <summary>
        /// The member named Delivery is coded Livree.
        /// </summary>
        [EnumMember(Value = "Livree")]
        Delivery
    }
}
