namespace CalreRex.Data.Entities.Manager.Facturation;

/// <summary>
/// One unit price of a price annex applied to an invoice line.
/// </summary>
public class AnnexData
{
    public string Category { get; set; }

    public string Rubric { get; set; }

    public string Article { get; set; }

    public string Timeline { get; set; }

    public double? UnitPrice { get; set; }
}
