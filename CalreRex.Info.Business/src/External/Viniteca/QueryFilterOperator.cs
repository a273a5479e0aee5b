/*
 * Lists the comparison operators of a Viniteca query filter, each with its text form in an
 * EnumMember attribute, while JSON conversion of the type is delegated to StringEnumConverter.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;


namespace CalreRex.Info.Business.External.Viniteca
{
    /// <summary>Describes the operator used to compare a value with a criteria value in a search expression</summary>
    [JsonConverter(typeof(StringEnumConverter<QueryFilterOperator>))]
    public enum QueryFilterOperator
    {
        [EnumMember(Value = "in")]
        In,

        [EnumMember(Value = "equals")]
        Equals,

        /// <summary>
        /// Several texts, this one included, contain spaces, so any matching on these strings must
        /// keep them exactly as written.
        /// </summary>
        [EnumMember(Value = "not equals")]
        NotEquals,

        [EnumMember(Value = "contains")]
        Contains,

        /// <summary>
        /// The text is spelled startwith, without an s, and must be used as written.
        /// </summary>
        [EnumMember(Value = "startwith")]
        Startwith,

        [EnumMember(Value = "greater")]
        Greater,

        [EnumMember(Value = "greater or equals")]
        GreaterOrEquals,

        [EnumMember(Value = "less")]
        Less,

        [EnumMember(Value = "less or equals")]
        LessOrEquals,

        [EnumMember(Value = "anybit")]
        Anybit
    }
}
