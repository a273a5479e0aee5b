/*
 * Search criteria for recipient duties. The constructor takes the year and sets the level to
 * Family. Company, product and the harvester and recipient lists start null.
 */
using System.Collections.Generic;
using CalreRex.Data.Entities.Manager.Harvest.Common;

namespace CalreRex.Data.Entities.Manager.Harvest.Duty;

public class RecipientDutiesFilter
{
    public string Year { get; set; }
    public string Company { get; set; }
    public string ProductFamily { get; set; }
    public string Product { get; set; }
    public IList<string> Harvesters { get; set; }
    public IList<string> Recipients { get; set; }
    
    public DutyLevel Level { get; set; }
    
    public RecipientDutiesFilter(string year)
    {
        Year = year;
        Level = DutyLevel.Family;
    }
}
