/*
 * Search criteria for surface duties. The constructor takes the year, turns sharing off and sets
 * the level to Family. Harvesters, company, surface and product fields start null.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Manager.Harvest.Common;

namespace CalreRex.Data.Entities.Manager.Harvest.Duty;

public class HarvestSurfaceDutiesFilter
{
    public string Year { get; set; }
    public IList<string> Harvesters { get; set; }
    public string Company { get; set; }
    public string SurfaceIdentifier { get; set; }
    public string ProductFamily { get; set; }
    public string Product { get; set; }
    public bool WithShare { get; set; }

    public DutyLevel Level { get; set; }
    
    public HarvestSurfaceDutiesFilter(string year)
    {
        Year = year;
        WithShare = false;
        Level = DutyLevel.Family;
    }
}
