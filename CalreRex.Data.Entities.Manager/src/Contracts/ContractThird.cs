namespace CalreRex.Data.Entities.Manager.Contracts;

/// <summary>
/// The third a contract was read for and its type on the contract.
/// </summary>
public class ContractThird
{
    public string ThirdId { get; set; }

    public string ThirdType { get; set; }
}
