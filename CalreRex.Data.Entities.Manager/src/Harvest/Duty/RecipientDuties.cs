/*
 * Row giving one harvester's duties toward a recipient under a commitment rule and type, with
 * product, ranking, partial area and situation.
 */
namespace CalreRex.Data.Entities.Manager.Harvest.Duty;

public class RecipientDuties
{
    public string Harvester { get; set; }
    public string CommitmentRule { get; set; }
    public string Recipient { get; set; }
    public string CommitmentType { get; set; }
    public string ProductFamily { get; set; }
    public string Product { get; set; }
    public string Ranking { get; set; }
    public double PartialArea { get; set; }
    public HarvestSituation Situation { get; set; }
}
