using System.Collections.Generic;
using System.Text.Json.Serialization;
using Id.Cuverie.Model.Movement.Common;

namespace Id.Cuverie.Model.Movement.Transfer;

/// <summary>
/// Transfer of product between two sites by cistern: tanks emptied on the expedition site, tanks
/// filled on the reception site (the movement's site).
/// </summary>
public class TransferMovementInfo : AbstractMovementInfo
{
    [JsonPropertyName("siteExpedition")]
    public string ExpeditionSite { get; set; }

    [JsonPropertyName("citerne")]
    public string Cistern { get; set; }

    [JsonPropertyName("chauffeur")]
    public string Driver { get; set; }

    [JsonPropertyName("libelle")]
    public string Label { get; set; }

    [JsonPropertyName("dateHeureEnlevement")]
    public DateTime? PlannedInstant { get; set; }

    [JsonPropertyName("numTour")]
    public short LapNumber { get; set; }

    [JsonPropertyName("tiers")]
    public string ThirdsList { get; set; }

    [JsonPropertyName("groupage")]
    public bool Grouping { get; set; }

    [JsonPropertyName("compartiments")]
    public IList<TransferMovementCisternCompartmentInfo> CisternCompartments { get; set; }
}

public class TransferMovementCisternCompartmentInfo
{
    [JsonPropertyName("numeroCompartiment")]
    public int CompartmentNumber { get; set; }

    [JsonPropertyName("operation")]
    public string Operation { get; set; }

    [JsonPropertyName("pigeage")]
    public decimal Pigeage { get; set; }

    [JsonPropertyName("revendication")]
    public string Claim { get; set; }

    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }

    [JsonPropertyName("numPlomb")]
    public string LeadNumber { get; set; }

    [JsonPropertyName("observations")]
    public string Observations { get; set; }

    [JsonPropertyName("controleLiberatoire")]
    public ReleaseControlInformations ReleaseControl { get; set; }

    [JsonPropertyName("analyses")]
    public IList<TransferMovementSampleInfo> Analysis { get; set; }

    [JsonPropertyName("ajoutProduitsOenologiques")]
    public IList<TransferOenologicalProductAddingInfo> OenologicalProductAddings { get; set; }

    [JsonPropertyName("origines")]
    public IList<OriginTransferEndingInfo> Origins { get; set; }

    [JsonPropertyName("destinations")]
    public IList<TransferEndingInfo> Destinations { get; set; }
}

public class TransferEndingInfo
{
    [JsonPropertyName("cuve")]
    public string Tank { get; set; }

    [JsonPropertyName("produit")]
    public string Product { get; set; }

    [JsonPropertyName("volumeTransfere")]
    public decimal TransferedVolume { get; set; }

    [JsonPropertyName("volumeFinal")]
    public decimal FinalVolume { get; set; }
}

/// <summary>
/// Origin tank with the share of its volume sent to each destination tank.
/// </summary>
public class OriginTransferEndingInfo : TransferEndingInfo
{
    [JsonPropertyName("repartition")]
    public IList<DestinationDispatchInfo> Dispatch { get; set; }
}

public class DestinationDispatchInfo
{
    [JsonPropertyName("cuve")]
    public string Tank { get; set; }

    [JsonPropertyName("produit")]
    public string Product { get; set; }

    [JsonPropertyName("volume")]
    public decimal Volume { get; set; }

    [JsonPropertyName("volumeFinal")]
    public decimal FinalVolume { get; set; }
}

public class TransferMovementSampleInfo
{
    [JsonPropertyName("code")]
    public string SampleCode { get; set; }

    [JsonPropertyName("valeur")]
    public string SampleValue { get; set; }
}

public class TransferOenologicalProductAddingInfo : AbstractOenologicalProductAddingInfo
{
}

public class TransferMovementFindModel
{
    [JsonPropertyName("filter")]
    public TransferMovementFilter? Filter { get; set; }

    [JsonPropertyName("options")]
    public MovementOptions? Options { get; set; }
}

public class TransferMovementFilter
{
    [JsonPropertyName("dateDebut")]
    public DateTime? StartDate { get; set; }

    [JsonPropertyName("dateFin")]
    public DateTime? EndDate { get; set; }

    [JsonPropertyName("siteExpedition")]
    public string ExpeditionSite { get; set; }

    [JsonPropertyName("siteReception")]
    public string ReceptionSite { get; set; }

    [JsonPropertyName("citerne")]
    public string Cistern { get; set; }

    [JsonPropertyName("valide")]
    public bool? ValidState { get; set; }
}
