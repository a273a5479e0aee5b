/*
 * JSON shapes for marcs: an identifier, the marc with its detail lines, quality criteria and
 * analysis values, and the splitting definitions with their split types. The French JSON keys are
 * the wire format. Renaming a C# property leaves the JSON as it is, while changing an attribute
 * changes the keys. The only behaviour is the shallow clone of a detail line.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Id.Cuverie.Model.Common;

namespace Id.Cuverie.Model.Marc;

/// <summary>
/// Identifies a marc (pressing batch): harvest year, press center and marc number.
/// </summary>
public class MarcIdentifierInfo
{
    [JsonPropertyName("annee")]
    public string Year { get; set; }

    /// <summary>
    /// The key "centre" is the press-center part of the identifier and is a separate value from the
    /// "pressoir" field of MarcInfo.
    /// </summary>
    [JsonPropertyName("centre")]
    public string Press { get; set; }

    [JsonPropertyName("numero")]
    public string MarcNumber { get; set; }
}

/// <summary>
/// Marc imported from a weighing or a belon unloading, with its splits and analyses.
/// </summary>
public class MarcInfo
{
    [JsonPropertyName("identifiant")]
    public MarcIdentifierInfo Identifier { get; set; }

    [JsonPropertyName("pressoir")]
    public string Press { get; set; }

    [JsonPropertyName("dateHeurePesees")]
    public DateTime? WeighingInstant { get; set; }

    [JsonPropertyName("dateHeureEnlevement")]
    public DateTime? RemovalInstant { get; set; }

    [JsonPropertyName("cru")]
    public string Vineyard { get; set; }

    [JsonPropertyName("cepage")]
    public string GrapeVariety { get; set; }

    [JsonPropertyName("revendication")]
    public string Claim { get; set; }

    [JsonPropertyName("site")]
    public string Site { get; set; }

    [JsonPropertyName("fractionnement")]
    public string Fraction { get; set; }

    [JsonPropertyName("typeMarc")]
    public string MarcType { get; set; }

    [JsonPropertyName("societe")]
    public string Company { get; set; }

    /// <summary>
    /// Nullable, so a missing key stays null and can be told apart from an explicit false.
    /// </summary>
    [JsonPropertyName("conserve")]
    public bool? Kept { get; set; }

    [JsonPropertyName("cuve")]
    public string WineTank { get; set; }

    [JsonPropertyName("partPressurage")]
    public string CustomData { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("details")]
    public IList<MarcDetailInfo> Details { get; set; }

    [JsonPropertyName("criteresQualite")]
    public IList<MarcQualityCriteriaInfo> QualityCriteria { get; set; }

    [JsonPropertyName("analyses")]
    public IList<MarcAnalysisInfo> Analysis { get; set; }
}

/// <summary>
/// Detail line of a marc: split type, ranking, origin, belon and weight in kilos, with an optional
/// volume.
/// </summary>
public class MarcDetailInfo : ICloneable
{
    [JsonPropertyName("typeFraction")]
    public string SplitType { get; set; }

    [JsonPropertyName("classement")]
    public string Ranking { get; set; }

    [JsonPropertyName("origine")]
    public string Origin { get; set; }

    [JsonPropertyName("belon")]
    public string Belon { get; set; }

    /// <summary>
    /// Kilos is a plain int, so a missing key reads as 0, whereas Volume is nullable and stays
    /// null.
    /// </summary>
    [JsonPropertyName("kilos")]
    public int Kilos { get; set; }

    [JsonPropertyName("volume")]
    public double? Volume { get; set; }

    /// <summary>
    /// MemberwiseClone copies every field as it is. All fields are strings or value types, so
    /// setting a field on the clone leaves the original unchanged.
    /// </summary>
    public object Clone() => MemberwiseClone();
}

/// <summary>
/// One analysis value of a marc, kept as text whatever the analysis is.
/// </summary>
public class MarcAnalysisInfo
{
    [JsonPropertyName("analyse")]
    public string Analysis { get; set; }

    [JsonPropertyName("valeur")]
    public string Value { get; set; }
}

/// <summary>
/// Quality criterion value of a marc (table critrm).
/// </summary>
public class MarcQualityCriteriaInfo
{
    [JsonPropertyName("annee")]
    public string Year { get; set; }

    /// <summary>
    /// The same "centre" key maps to a property named Third here, while MarcIdentifierInfo maps it
    /// to Press.
    /// </summary>
    [JsonPropertyName("centre")]
    public string Third { get; set; }

    [JsonPropertyName("marc")]
    public string Marc { get; set; }

    [JsonPropertyName("critere")]
    public string Criterion { get; set; }

    [JsonPropertyName("valeur")]
    public string Value { get; set; }
}

/// <summary>
/// Splitting (table fraction) and the split types it is made of.
/// </summary>
public class SplittingInfo
{
    [JsonPropertyName("code")]
    public string Code { get; set; }

    [JsonPropertyName("libelle")]
    public string Libelle { get; set; }

    [JsonPropertyName("poidsMarc")]
    public int PoidsMarc { get; set; }

    [JsonPropertyName("donneeActive")]
    public bool DonneeActive { get; set; }

    /// <summary>
    /// Composition gives a volume for each split type of this splitting, while Types lists the
    /// split type records themselves.
    /// </summary>
    [JsonPropertyName("composition")]
    public IList<SplitTypeContentInfo> CompositionTypesFractionnement { get; set; }

    [JsonPropertyName("types")]
    public IList<SplitTypeInfo> Types { get; set; }
}

public class SplitTypeContentInfo
{
    [JsonPropertyName("typeFraction")]
    public string SplitType { get; set; }

    [JsonPropertyName("volume")]
    public double Volume { get; set; }
}

public class SplitTypeFilterModel
{
    [JsonPropertyName("filter")]
    public GenericFilterInfo filter { get; set; }
}
