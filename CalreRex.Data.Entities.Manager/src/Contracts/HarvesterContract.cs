namespace CalreRex.Data.Entities.Manager.Contracts;

/// <summary>
/// Key of a harvester contract: year, company, number, index and third.
/// </summary>
public class HarvesterContract
{
    public string Year { get; set; }

    public string Company { get; set; }

    public string ContractNumber { get; set; }

    public string ContractIndice { get; set; }

    public string ThirdId { get; set; }

    /// <summary>
    /// Same value as <see cref="ContractIndice"/>.
    /// </summary>
    public string ContractIndex { get => ContractIndice; set => ContractIndice = value; }

    /// <summary>
    /// Same value as <see cref="ThirdId"/>.
    /// </summary>
    public string Third { get => ThirdId; set => ThirdId = value; }
}
