/*
 * Criteria for team compositions: a year, lists of identifiers and teams, a user, a date range
 * bounded by FromDate and ToDate, and a nullable active flag.
 */
using System;
using System.Collections.Generic;

namespace CalreRex.Data.Entities.Manager.HarvestFollowUp;

public class HarvestTeamCompositionFilter
{
    public string Year { get; set; }
    public IEnumerable<string> Identifiers { get; set; }
    public IEnumerable<string> Teams { get; set; }
    public string User { get; set; }
    public DateOnly? FromDate { get; set; }
    public DateOnly? ToDate { get; set; }
    public bool? IsActive { get; set; }
}
