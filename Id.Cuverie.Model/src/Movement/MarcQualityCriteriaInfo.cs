/*
 * Carries a marc's quality criteria as JSON: one identifier under "marc" plus a list of
 * criterion/value pairs, where every value is a plain string whatever the criterion measures.
 */
using Id.Cuverie.Model.Marc;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Id.Cuverie.Model.Movement;

public class MarcQualityCriteriaInfo
{
    [JsonPropertyName("marc")]
    public MarcIdentifierInfo Marc { get; set; }

    [JsonPropertyName("criteres")]
    public IList<MarcCriterionValueInfo> Values { get; set; }
}

public class MarcCriterionValueInfo
{
    [JsonPropertyName("critere")]
    public string Criterion { get; set; }

    [JsonPropertyName("valeur")]
    public string Value { get; set; }
}
