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
}
