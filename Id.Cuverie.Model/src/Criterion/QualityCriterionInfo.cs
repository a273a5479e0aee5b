/*
 * Quality criterion definition with labels, a data type, value constraints, a tiers type, an
 * associated value code, several behaviour flags, an active flag, an order and its list of allowed
 * values. The JSON attributes map English property names onto French keys.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Id.Common.Serialization;

namespace Id.Cuverie.Model.Criterion;

public class QualityCriterionInfo
{
    /// <summary>
    /// System.Text.Json ignores DataMember, so this property's JSON name comes from its own name
    /// and any configured naming policy, not from "code".
    /// </summary>
    [DataMember(Name = "code")]
    public string Code { get; set; }

    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    [JsonPropertyName("libelleReduit")]
    public string ShortLabel { get; set; }

    [JsonPropertyName("type")]
    public QualityCriterionDataType DataType { get; set; }

    [JsonPropertyName("contraintes")]
    public QualityCriterionConstraintInfo Constraints { get; set; }

    [JsonPropertyName("typeTiers")]
    public string ThirdType { get; set; }

    [JsonPropertyName("codeValeurAssocie")]
    public string AssociatedValueCode { get; set; }

    [JsonPropertyName("editerPlanChargement")]
    public bool EditShippingPlan { get; set; }

    [JsonPropertyName("controleAideLogement")]
    public bool LocationHelperControl { get; set; }

    [JsonPropertyName("soumissionControleLiberatoire")]
    public bool LiberationControlSubmit { get; set; }

    [JsonPropertyName("actif")]
    [JsonReadOnly]
    public bool ActiveData { get; set; }

    [JsonPropertyName("ordre")]
    public int Order { get; set; }

    /// <summary>
    /// Each value's CriterionCode is excluded from JSON, so the values read from this list do not
    /// carry their parent criterion's code.
    /// </summary>
    [JsonPropertyName("valeurs")]
    public IList<QualityCriterionValueInfo> Values { get; set; }
}
