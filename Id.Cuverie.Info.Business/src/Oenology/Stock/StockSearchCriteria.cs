/*
 * Identifies one stock line. Each of the five values is matched by equality against inventory and
 * movement rows.
 */
namespace Id.Cuverie.Info.Business.Oenology.Stock;

public class StockSearchCriteria 
{ 
    public string Site { get; set; } 
    public string Location { get; set; } 
    public string Vendor { get; set; } 
    public string Product { get; set; } 
    public string BatchNumber { get; set; }
}
