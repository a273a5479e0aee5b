/*
 * Describes one harvest surface of a harvester for a year: its areas, location, product and custom
 * data, and three nested records, SurfaceExploitation, SurfaceDutiesComputation and
 * SurfacePlantingType. SurfaceInfo is a class, so two instances are equal only when they are the
 * same object. Each nested record, by contrast, compares by value, property by property.
 * Everything here is data: omitted keys leave strings null, numbers 0 and flags false.
 */
using Id.Common.Serialization;
using System.Text.Json.Serialization;

namespace CalreRex.Info.Model.Surfaces;

/// <summary>
/// Surface de récolte d'un livreur pour une année.
/// </summary>
public class SurfaceInfo
{
    [JsonPropertyName("annee")]
    public string Year { get; set; }

    [JsonPropertyName("livreur")]
    public string Harvester { get; set; }

    [JsonPropertyName("identifiant")]
    public string Identifier { get; set; }

    [JsonPropertyName("societe")]
    public string Company { get; set; }

    [JsonPropertyName("libelle")]
    public string Description { get; set; }

    [JsonPropertyName("numeroParcelle")]
    public string ParcelNumber { get; set; }

    /// <summary>
    /// The four areas are doubles, so compare them with a tolerance, since 0.1 + 0.2 is not exactly
    /// 0.3 in binary.
    /// </summary>
    [JsonPropertyName("surfaceTotale")]
    public double TotalArea { get; set; }

    [JsonPropertyName("surfaceCorrigee")]
    public double PartArea { get; set; }

    [JsonPropertyName("surfaceExploitee")]
    public double HarvestArea { get; set; }

    [JsonPropertyName("surfaceExterne")]
    public double ExternalArea { get; set; }

    /// <summary>
    /// These records are mutable through their setters, so changing one after using it as a
    /// dictionary or set key changes its hash and breaks lookups. A with expression gives a changed
    /// copy and leaves the original untouched.
    /// </summary>
    [JsonPropertyName("exploitation")]
    public SurfaceExploitation Exploitation { get; set; }

    [JsonPropertyName("calculDroits")]
    public SurfaceDutiesComputation Computation { get; set; }

    [JsonPropertyName("plantation")]
    public SurfacePlantingType Planting { get; set; }

    [JsonPropertyName("commune")]
    public string Town { get; set; }

    [JsonPropertyName("cepage")]
    public string GrapeVariety { get; set; }

    [JsonPropertyName("centre")]
    public string Center { get; set; }

    [JsonPropertyName("produitReference")]
    public string OfficialProduct { get; set; }

    [JsonPropertyName("produitRecolte")]
    public string HarvestProduct { get; set; }

    [JsonPropertyName("familleProduitRecolte")]
    public string HarvestProductFamily { get; set; }

    /// <summary>
    /// CustomData1 to CustomData5 and AdditionalQuantity1 to AdditionalQuantity5 are numbered slots
    /// with no meaning fixed here.
    /// </summary>
    [JsonPropertyName("particularite1")]
    public string CustomData1 { get; set; }

    [JsonPropertyName("particularite2")]
    public string CustomData2 { get; set; }

    [JsonPropertyName("particularite3")]
    public string CustomData3 { get; set; }

    [JsonPropertyName("particularite4")]
    public string CustomData4 { get; set; }

    [JsonPropertyName("particularite5")]
    public string CustomData5 { get; set; }

    [JsonPropertyName("regleEngagement")]
    public string CommitmentRule { get; set; }

    [JsonPropertyName("codeExterne1")]
    public string ExternalCode1 { get; set; }

    [JsonPropertyName("referenceExterne1")]
    public string ExternalReference1 { get; set; }

    [JsonPropertyName("referenceExterne2")]
    public string ExternalReference2 { get; set; }

    [JsonPropertyName("ignorerPesee")]
    public bool IgnoreInWeighing { get; set; }

    [JsonPropertyName("ignorerDeclaration")]
    public bool IgnoreInDeclaration { get; set; }

    [JsonPropertyName("ignorerCapitalSocial")]
    public bool IgnoreInShareCapital { get; set; }

    [JsonPropertyName("quantite1")]
    public double AdditionalQuantity1 { get; set; }

    [JsonPropertyName("quantite2")]
    public double AdditionalQuantity2 { get; set; }

    [JsonPropertyName("quantite3")]
    public double AdditionalQuantity3 { get; set; }

    [JsonPropertyName("quantite4")]
    public double AdditionalQuantity4 { get; set; }

    [JsonPropertyName("quantite5")]
    public double AdditionalQuantity5 { get; set; }

    [JsonReadOnly]
    [JsonPropertyName("traceCreation")]
    public string CreationTrace { get; set; }

    [JsonReadOnly]
    [JsonPropertyName("traceModification")]
    public string ModificationTrace { get; set; }
}

/// <summary>
/// Exploitation of a surface. A record, so that two equal exploitations compare equal when an
/// update is checked field by field.
/// </summary>
public record SurfaceExploitation
{
    /// <summary>
    /// Record equality compares strings ordinally, so "p" and "P" make two exploitations unequal,
    /// as does null against a set value.
    /// </summary>
    [JsonPropertyName("faireValoir")]
    public string PropertyMode { get; set; }

    [JsonPropertyName("typeLigne")]
    public SurfaceLineType LineType { get; set; }

    [JsonPropertyName("modeExploitation")]
    public string SharingMode { get; set; }

    [JsonPropertyName("tiersPartage")]
    public string SharingThird { get; set; }

    [JsonPropertyName("modeExploitationAutrePart")]
    public string OtherPartSharingMode { get; set; }

    /// <summary>
    /// This is a raw byte, unlike the PropertyShareType enum that PropertyTypeInfo uses under the
    /// same "typePartage" key, so any value from 0 to 255 fits and no member names apply.
    /// </summary>
    [JsonPropertyName("typePartage")]
    public byte SharingType { get; set; }
}

/// <summary>
/// How the duties of a surface are computed.
/// </summary>
public record SurfaceDutiesComputation
{
    [JsonPropertyName("modePartageDroits")]
    public string DutiesSharingMode { get; set; }

    [JsonPropertyName("tiersPartageDroits")]
    public string DutiesSharingThird { get; set; }

    [JsonPropertyName("regroupe")]
    public bool IsGrouped { get; set; }
}

/// <summary>
/// Planting of the vines of a surface.
/// </summary>
public record SurfacePlantingType
{
    /// <summary>
    /// DateTime equality compares ticks and ignores Kind, so equal clock values marked Utc and
    /// Local count as equal in record comparison.
    /// </summary>
    [JsonPropertyName("datePlantation")]
    public DateTime? PlantingDate { get; set; }

    [JsonPropertyName("dateArrachage")]
    public DateTime? GrubbingDate { get; set; }

    [JsonPropertyName("type")]
    public VineType Type { get; set; }

    /// <summary>
    /// ushort holds 0 to 65535, and a larger JSON value makes System.Text.Json throw.
    /// </summary>
    [JsonPropertyName("nombreFeuilles")]
    public ushort LeavesCount { get; set; }
}
