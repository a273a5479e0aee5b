/*
 * Filter criteria: company, share type, lists of thirds and products, nullable start and end
 * dates, and a ValidOnly flag.
 */
namespace CalreRex.Data.Entities.Manager.CapitalShare;

public class CapitalStateFilters
{
    public string Company { get; set; }
    public CapitalShareType Type { get; set; }
    public IList<string> Third { get; set; }
    public IList<string> Products { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public bool ValidOnly { get; set; }
}
