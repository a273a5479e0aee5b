/*
 * Plain data holder tying an article to the weighed, batch and declaration products, ranking, duty
 * surface town, grape variety, recipient and operation type. Unlike its neighbours, it carries no
 * JSON name attributes.
 */
namespace CalreRex.Info.Model.Deliveries;

public class ArticleConsolidationInfo
{
	public long Identifier { get; set; }

	public string WeighedProduct { get; set; }

	public string BatchProduct { get; set; }
    
	public string DeclarationProduct { get; set; }
    
	public string Ranking { get; set; }
    
	public string DutySurfaceTown { get; set; }
    
	public string WeighedGrapeVariety { get; set; }
    
	public string Recipient { get; set; }
    
	public string OperationType { get; set; }
    
	public string Article { get; set; }
}
