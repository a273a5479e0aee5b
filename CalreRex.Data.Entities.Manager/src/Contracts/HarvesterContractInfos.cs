using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Contracts;

/// <summary>
/// Groups a contract header with its responsible person, confirmation number, broker and press.
/// </summary>
public class HarvesterContractInfos
{
    public pcttent Contract { get; set; }
        
    public string? Responsible { get; set; }
        
    public string? ConfirmationNumber { get; set; }
        
    public ThirdDescription Broker { get; set; }
        
    public ThirdDescription Press { get; set; }

    public HarvesterContractInfos()
    {
    }

    /// <summary>
    /// Starts the details of the contract with the given key; the header row is set afterwards.
    /// </summary>
    public HarvesterContractInfos(HarvesterContract contract)
    {
    }

    /// <summary>
    /// Same value as <see cref="Contract"/>.
    /// </summary>
    public pcttent ContractData { get => Contract; set => Contract = value; }

    /// <summary>
    /// Code of the broker, kept in <see cref="Broker"/>.
    /// </summary>
    public string? CodCourtier { get => Broker?.ThirdCode; set => (Broker ??= new ThirdDescription()).ThirdCode = value; }

    public string? CourtierName { get => Broker?.ThirdName; set => (Broker ??= new ThirdDescription()).ThirdName = value; }

    /// <summary>
    /// Code of the press, kept in <see cref="Press"/>.
    /// </summary>
    public string? CodPressoir { get => Press?.ThirdCode; set => (Press ??= new ThirdDescription()).ThirdCode = value; }

    public string? PressoirName { get => Press?.ThirdName; set => (Press ??= new ThirdDescription()).ThirdName = value; }

    public double Size { get; set; }

    public bool IsUnderAlert { get; set; }
}
