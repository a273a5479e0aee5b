using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Laboratory.Fermentation;

/// <summary>
/// Type of fermentation monitoring.
/// </summary>
[JsonConverter( typeof( StringEnumConverter<FermentationMonitoringType> ) )]
public enum FermentationMonitoringType
{
    /// <summary>
    /// Information on alcoholic fermentation.
    /// </summary>
    [EnumMember( Value = "FA" )] Alcoholic,

    /// <summary>
    /// Information on malolactic fermentation.
    /// </summary>
    [EnumMember( Value = "FML" )] Malolactic,

}
