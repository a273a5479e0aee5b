/*
 * Pairs a numeric identifier with an optional checksum for a PDF contract.
 */
namespace CalreRex.Data.Entities.Manager.Contracts;

public class PdfContractSumUp
{
    public long Identifier { get; set; }
    
    public string? Checksum { get; set; }
}
