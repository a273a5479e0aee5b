/*
 * Extra palette search criteria in two parts. The creation part holds a user and an optional date.
 * The expedition part holds a user, a pair of optional expedition dates, and start and end
 * deposits.
 */
using System;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class PalettesAdditionalFilter
{
    public CreationFilter Creation { get; set; }

    public ExpeditionFilter Expedition { get; set; }
}

public class CreationFilter
{
    public string User { get; set; }
    
    public DateTime? CreationDate { get; set; }
}

public class ExpeditionFilter
{
    public string User { get; set; }
    
    public Tuple<DateTime?, DateTime?> ExpeditionDates { get; set; }

    public string StartDeposit { get; set; } 

    public string EndDeposit { get; set; } 
}
