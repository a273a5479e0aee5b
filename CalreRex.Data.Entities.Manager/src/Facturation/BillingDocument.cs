using CalreRex.Data.Entities.Manager.Contracts;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Facturation;

/// <summary>
/// A billing document: header, thirds, document type, and the lines, due dates and PDF that are
/// loaded on demand.
/// </summary>
public class BillingDocument
{
    public pcalent Header { get; set; }

    public ThirdDescription InvoicedThird { get; set; }

    public ThirdDescription BuyerThird { get; set; }

    public ThirdDescription PressThird { get; set; }

    public ptypcpt DocumentType { get; set; }

    public IList<InvoiceLine> Lines { get; set; }

    public IList<pcalech> Timelines { get; set; }

    public PdfContractSumUp PdfInformations { get; set; }
}
