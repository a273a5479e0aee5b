/*
 * Header figures for one third's harvest duties: a SimpleContract reference, the year, total area
 * and kilos as doubles, and rule and ranking codes.
 */
namespace CalreRex.Data.Entities.Manager.Harvest.Duty
{
    public class HarvestDuties
    {
        public string Third { get; set; }

        public SimpleContract Contract { get; set; }
            
        public string Year { get; set; }
            
        public double TotalArea { get; set; }
            
        public double TotalKilos { get; set; }
            
        public string CommitmentRule { get; set; }
            
        public string Ranking { get; set; }
    }
}
