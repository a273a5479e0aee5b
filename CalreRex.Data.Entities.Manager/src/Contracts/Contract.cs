using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Contracts;

/// <summary>
/// A contract of the contract editor: its header row and the fields the editor shows, with the
/// third it was read for.
/// </summary>
public class Contract
{
    public pcttent Header { get; set; }

    public string Year { get; set; }

    public string Document { get; set; }

    public string Company { get; set; }

    public string ContractNumber { get; set; }

    public string ContractIndice { get; set; }

    public string ContractLabel { get; set; }

    public string ContractDesignation { get; set; }

    public string HarvestMin { get; set; }

    public string HarvestMax { get; set; }

    public string Unit { get; set; }

    public string DateBegin { get; set; }

    public string DateEnd { get; set; }

    public string DateBeginHarvest { get; set; }

    public string DateEndHarvest { get; set; }

    public string HarvestPriceMin { get; set; }

    public string HarvestPriceMax { get; set; }

    public string QualityPriceMin { get; set; }

    public string GuaranteedPrice { get; set; }

    public ContractThird ThirdUser { get; set; }
}
