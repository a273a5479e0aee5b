/*
 * Holds the year, company and number that identify a contract.
 */
namespace CalreRex.Data.Entities.Manager.Contracts;

public class BaseContract
{
    public string Year { get; set; }

    public string Company { get; set; }

    public string ContractNumber { get; set; }
}
