/*
 * Groups one petaent header with a list of petadet detail rows.
 */
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Base;

public class FusionReportData {
    public petaent Header { get; set; }
    public IList<petadet> Details { get; set; }
}
