/*
 * Holds one summary row for a contract: its year, harvester, paying company, number, index and its
 * area as a decimal.
 */
namespace CalreRex.Data.Entities.Manager.Commitments;

public class CommitmentContractSumUp
{
    public string Year { get; set; }
        
    public string Harvester { get; set; }
        
    public string PaymentCompany { get; set; }
        
    public string ContractNumber { get; set; }
        
    public string ContractIndex { get; set; }
        
    public decimal ContractArea { get; set; }
}
