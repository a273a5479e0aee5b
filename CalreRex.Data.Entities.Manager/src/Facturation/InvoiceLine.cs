/*
 * Pairs a pcaldet invoice line record with its unit price annex.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Facturation;

public class InvoiceLine
{
    public pcaldet Line { get; set; }
    
    public UnitPriceAnnex PriceAnnex { get; set; }
}
