using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Criterion;

/// <summary>
/// Type of data for quality criterion.
/// </summary>
[JsonConverter(typeof(StringEnumConverter<QualityCriterionDataType>))]
public enum QualityCriterionDataType
{
    /// <summary>
    /// Alphanumeric criterion data type.
    /// </summary>
    [EnumMember( Value = "A" )] Alphanumeric = 0,

    /// <summary>
    /// Numeric criterion data type.
    /// </summary>
    [EnumMember( Value = "N" )] Numeric = 1,

    /// <summary>
    /// Date criterion data type.
    /// </summary>
    [EnumMember( Value = "D" )] Date = 2,

    /// <summary>
    /// Value list criterion data type.
    /// </summary>
    [EnumMember( Value = "L" )] ValueList = 3,

    /// <summary>
    /// Third list criterion data type.
    /// </summary>
    [EnumMember( Value = "T" )] ThirdList = 4

}
