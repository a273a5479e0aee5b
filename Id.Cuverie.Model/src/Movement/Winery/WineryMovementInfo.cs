using System.Collections.Generic;
using System.Text.Json.Serialization;
using Id.Cuverie.Model.Movement.Common;

namespace Id.Cuverie.Model.Movement.Winery;

/// <summary>
/// Movement inside the winery: tank transfers, product additions, bottling and tank operations.
/// </summary>
public class WineryMovementInfo : AbstractMovementInfo
{
    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    [JsonPropertyName("dateHeureEnlevement")]
    public DateTime? PlannedInstant { get; set; }

    [JsonPropertyName("operateur")]
    public string Operator { get; set; }

    [JsonPropertyName("tiers")]
    public string ThirdsList { get; set; }

    [JsonPropertyName("majVolumeRegie")]
    public bool UpdateAdminVolume { get; set; }

    [JsonPropertyName("majVolumeReserve")]
    public bool UpdateReservedVolume { get; set; }

    [JsonPropertyName("majVolumeMixtion")]
    public bool UpdateMixingVolume { get; set; }

    [JsonPropertyName("confirme")]
    public bool Confirmed { get; set; }

    [JsonPropertyName("operations")]
    public IList<WineryMovementOperationInfo> Operations { get; set; }
}

public class WineryMovementOperationInfo
{
    [JsonPropertyName("operation")]
    public string Operation { get; set; }

    [JsonIgnore]
    public OperationInfo OperationObject { get; set; }

    [JsonPropertyName("lotMixtion")]
    public string MixingBatch { get; set; }

    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }

    [JsonPropertyName("nbCuves")]
    public byte TanksCount { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("assemblage")]
    public WineryMovementOperationBlendingInfo Blending { get; set; }

    [JsonPropertyName("origine")]
    public WineryMovementOperationEndingInfo Source { get; set; }

    [JsonPropertyName("destination")]
    public WineryMovementOperationEndingInfo Destination { get; set; }

    [JsonPropertyName("ecarts")]
    public IList<WineryMovementOperationGapInfo> Gaps { get; set; }
}

public class WineryMovementOperationBlendingInfo
{
    [JsonPropertyName("type")]
    public string Type { get; set; }

    [JsonPropertyName("produit")]
    public string BlendingProduct { get; set; }

    [JsonPropertyName("projet")]
    public string Project { get; set; }
}

public class WineryMovementOperationGapInfo
{
    [JsonPropertyName("type")]
    public GapKind Kind { get; set; }

    [JsonPropertyName("cuve")]
    public string Tank { get; set; }

    [JsonPropertyName("produit")]
    public string Product { get; set; }

    [JsonPropertyName("volumeEcart")]
    public decimal GapVolume { get; set; }

    [JsonPropertyName("volumeFinal")]
    public decimal FinalVolume { get; set; }
}

/// <summary>
/// Search request of winery movements.
/// </summary>
public class WineryMovementFindModel
{
    [JsonPropertyName("filter")]
    public WineryMovementFilter? Filter { get; set; }

    [JsonPropertyName("options")]
    public MovementOptions? Options { get; set; }
}

public class WineryMovementFilter
{
    [JsonPropertyName("dateDebut")]
    public DateTime? StartDate { get; set; }

    [JsonPropertyName("dateFin")]
    public DateTime? EndDate { get; set; }

    [JsonPropertyName("site")]
    public string Site { get; set; }

    [JsonPropertyName("valide")]
    public bool? ValidState { get; set; }
}
