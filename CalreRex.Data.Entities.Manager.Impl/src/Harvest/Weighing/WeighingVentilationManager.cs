/*
 * Aggregates weighing rows (pbpvent) with their lines (pbprapp) and bills (pbpesee) into totals
 * per group, where the caller's list of break criteria picks the grouping columns. Each grouped
 * method filters the weighing rows, inner-joins lines and bills, left-joins lookup tables, then
 * groups and projects through System.Linq.Dynamic.Core strings built by a pair of private helpers.
 * The group-by helper and the select helper of a pair must agree on key member names, and the
 * select helper aliases the key members Break0, Break1 and so on, which the copy loops read back
 * by position. A separate method sums net weight per batch, leaving out lines on palettes assigned
 * for the same year and center.
 */
using System.Linq.Dynamic.Core;
using CalreRex.Data.Entities.Manager.Harvest;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Model;
using Id.Common.Mapping;
using Id.Common.Query;
using BriroDor;
using BriroDor.Base;
using BriroDor.EntityFramework.Base;
using Microsoft.EntityFrameworkCore;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Weighing;
public partial class WeighingVentilationManager : AbstractManager<pbpvent, uint>, IWeighingVentilationManager
{
    /// <summary>
    /// A null row yields key 0 rather than throwing.
    /// </summary>
    public override uint GetKey(pbpvent obj)
    {
        if (obj != null)
        {
            return obj.NUMENR_XX;
        }
        return 0;
    }

    public async Task<IList<DailyWeighingMonitoring>> GetDailyWeighing(ILanteNiaDal dal, WeighingFilter filter, IList<DailyMonitoringBreakCriterion>? breaks = null)
    {
        // The list is checked before any query text is built: an empty list would leave the key as
        // "new(, bill.DATPES_BP)", which the dynamic parser cannot read.
        if (breaks == null || breaks.Count == 0)
        {
            throw new ArgumentException("There must be at least one break");
        }
        // The cast throws InvalidCastException unless dal implements IEfDal; its Context supplies
        // the line, bill and lookup sets joined below.
        IEfDal efDal = (IEfDal)dal;
        // All four queries in this class apply this same exclusion of rows whose TRCNSU_BP is
        // non-zero or whose NUMERO_BP begins with "C", so they count the same weighing rows.
        var qVent = this.CreateQueryable(dal, filter, false).Where(x => x.TRCNSU_BP == 0 && (x.NUMERO_BP.StartsWith("C") == false));
        // Lines and bills come unfiltered here; only the weighing rows carry the caller's filter,
        // and the inner joins narrow the other two sets to match.
        IQueryable<pbprapp> qline = efDal.Context.Set<pbprapp>();
        IQueryable<pbpesee> qBills = efDal.Context.Set<pbpesee>();

        // The break expressions are inserted into "new(...)" and grouped with
        // System.Linq.Dynamic.Core. Each key property must keep a name that the select expression
        // can reach as it.Key.<name>.
        // The bill date closes the key, so each break gets one row a day with its net weight.
        string onClauseBreakLine = String.Format("new({0}, bill.DATPES_BP)", this.GetGroupByBreaks(breaks));
        // Min and Max run on date text followed by time text, so the earliest and latest moments
        // in a group are picked by string order and then handed to MappingTools.MakeDateTime.
        string selectBreak = "new({0}, it.Key.DATPES_BP as Day, Sum(vent.PDSNET_BP) as Weight, Min(As(bill.DATPES_BP, \"string\") + As(bill.HEUPES_BP, \"string\")) as MinDateTime, Max(As(bill.DATPES_BP, \"string\") + As(bill.HEUPES_BP, \"string\")) as MaxDateTime)";
        // Example: breaks [Harvester, BatchProduct] give the key "new(vent.CODTIE_TI,
        // lot.CODDEN_DM as PROLOT_XX, bill.DATPES_BP)" and a select that starts
        // "new(it.Key.CODTIE_TI as Break0, it.Key.PROLOT_XX as Break1, it.Key.DATPES_BP as Day,
        // ...".
        selectBreak = String.Format(selectBreak, this.GetSelectBreaks(breaks));

        // Both joins are inner joins: a weighing row with no line matching on all five key parts,
        // or whose line has no bill matching on year, center and number, is left out of the
        // totals.
        var query = qVent.Join(qline, vent => new { vent.ANNEEV_XX, vent.CNTPES_XX, vent.NUMERO_BP, vent.IDTAPP_BP, vent.TRCNSU_BP },
                                       line => new { line.ANNEEV_XX, line.CNTPES_XX, line.NUMERO_BP, line.IDTAPP_BP, line.TRCNSU_BP },
                                       (vent, line) => new { vent, line })
                            .Join(qBills, x => new { x.line.ANNEEV_XX, x.line.CNTPES_XX, x.line.NUMERO_BP },
                                          bill => new { bill.ANNEEV_XX, bill.CNTPES_XX, bill.NUMERO_BP },
                                          (ventLine, bill) => new { vent = ventLine.vent, line = ventLine.line, bill });
        // The harvester, batch and right surface that the group-by breaks read, when they exist.
        var joined = from x in query
                     join livreur in efDal.Context.Set<ptiersp>() on x.vent.CODTIE_TI equals livreur.CODTIE_TI into harvesters
                     from livreur in harvesters.DefaultIfEmpty()
                     join lot in efDal.Context.Set<pbplots>() on new { x.vent.ANNEEV_XX, CODCEN_CN = x.vent.CNTPES_XX, NUMLOT_LO = x.vent.LOTPES_BP } equals new { lot.ANNEEV_XX, lot.CODCEN_CN, lot.NUMLOT_LO } into batches
                     from lot in batches.DefaultIfEmpty()
                     join surface in efDal.Context.Set<psurfac>() on new { x.vent.ANNEEV_XX, x.vent.CODTIE_TI, x.vent.IDENTP_SU } equals new { surface.ANNEEV_XX, surface.CODTIE_TI, surface.IDENTP_SU } into surfaces
                     from surface in surfaces.DefaultIfEmpty()
                     select new { x.vent, x.line, x.bill, livreur, lot, surface };

        // The element selector "it" keeps the whole joined row in each group, so the select can
        // sum vent columns and take Min and Max over bill columns. The database query runs here.
        var result = await joined.GroupBy(onClauseBreakLine, "it").Select(selectBreak).ToDynamicListAsync();

        List<DailyWeighingMonitoring> breaksList = new List<DailyWeighingMonitoring>();
        int nbBreaks = breaks.Count;

        foreach (var item in result)
        {
            // When StringToDate gives null, Day falls back to DateTime.MinValue; Weight is
            // narrowed to int from the dynamic sum.
            var breakElt = new DailyWeighingMonitoring()
            {
                Day = MappingTools.StringToDate(item.Day) ?? DateTime.MinValue,
                Weight = (int)item.Weight,
                MinDateTime = MappingTools.MakeDateTime(item.MinDateTime),
                MaxDateTime = MappingTools.MakeDateTime(item.MaxDateTime),
                Breaks = new string[nbBreaks]
            };

            for (var i = 0; i < nbBreaks; i++)
            {
                // Index i reads the member aliased "Break" + i by the select helper, so Breaks
                // keeps the same order as the caller's criteria list.
                breakElt.Breaks[i] = item["Break" + i];
            }
            breaksList.Add(breakElt);
        }

        return breaksList;
    }

    /// <summary>
    /// This builds the list of projected key members for GetDailyWeighing, one entry per criterion
    /// in list order, separated by ", ". Each entry is followed by an alias that carries its
    /// position.
    /// </summary>
    private object GetSelectBreaks(IList<DailyMonitoringBreakCriterion>? breaks)
    {
        // Each criterion adds ", " plus the it.Key member under the name GetGroupByBreaks gives
        // it, then its alias; the leading separator is trimmed at the end.
        string select = "";
        int r = 0;
        if (breaks != null)
        {

            for (r = 0; r < breaks.Count; r++)
            {
                switch (breaks[r])
                {
                    case DailyMonitoringBreakCriterion.Center:
                        select = select + ", " + "it.Key.CNTPES_XX";
                        break;

                    case DailyMonitoringBreakCriterion.DeliveryType:
                        select = select + ", " + "it.Key.TYPLIV_TI";
                        break;

                    case DailyMonitoringBreakCriterion.Harvester:
                        select = select + ", " + "it.Key.CODTIE_TI";
                        break;

                    case DailyMonitoringBreakCriterion.CommitmentRecipient:
                        select = select + ", " + "it.Key.DESTIN_XX";
                        break;

                    case DailyMonitoringBreakCriterion.BatchProduct:
                        select = select + ", " + "it.Key.PROLOT_XX";
                        break;

                    case DailyMonitoringBreakCriterion.BatchGrapeVariety:
                        select = select + ", " + "it.Key.CEPLOT_XX";
                        break;

                    case DailyMonitoringBreakCriterion.BatchTown:
                        select = select + ", " + "it.Key.COMLOT_XX";
                        break;

                    case DailyMonitoringBreakCriterion.Ranking:
                        select = select + ", " + "it.Key.CODAPP_AP";
                        break;

                    case DailyMonitoringBreakCriterion.RightTown:
                        select = select + ", " + "it.Key.COMDRO_XX";
                        break;

                    case DailyMonitoringBreakCriterion.WeighedGrapeVariety:
                        select = select + ", " + "it.Key.CEPPES_XX";
                        break;

                    case DailyMonitoringBreakCriterion.HarvestTeam:
                        select = select + ", " + "it.Key.CODEQU_EQ";
                        break;
                }
                // The alias carries the criterion's position in the list, not its enum value, so a
                // list holding the same criterion twice still yields distinct names.
                select = select + " as Break" + r;
            }
        }
        // Example: [Center] builds ", it.Key.CNTPES_XX as Break0", and trimming leading commas and
        // spaces leaves "it.Key.CNTPES_XX as Break0".
        return select.TrimStart(',', ' ');
    }

    /// <summary>
    /// Builds the key members for GetDailyWeighing from the joined row's range variables vent,
    /// line, bill, livreur, lot and surface. A plain column keeps its own member name in the key;
    /// "as" renames it. Whatever name appears here must match the it.Key member read in
    /// GetSelectBreaks for the same criterion.
    /// </summary>
    private object GetGroupByBreaks(IList<DailyMonitoringBreakCriterion>? breaks)
    {
        string groupBy = "";
        int r = 0;
        if (breaks != null)
        {

            for (r = 0; r < breaks.Count; r++)
            {
                switch (breaks[r])
                {
                    case DailyMonitoringBreakCriterion.Center:
                        groupBy = groupBy + ", " + "bill.CNTPES_XX";
                        break;

                    case DailyMonitoringBreakCriterion.DeliveryType:
                        // livreur comes from a left join, so weighing rows whose CODTIE_TI has no
                        // ptiersp row are grouped under a null delivery type instead of being
                        // dropped.
                        groupBy = groupBy + ", " + "livreur.TYPLIV_TI";
                        break;

                    case DailyMonitoringBreakCriterion.Harvester:
                        groupBy = groupBy + ", " + "vent.CODTIE_TI";
                        break;

                    case DailyMonitoringBreakCriterion.CommitmentRecipient:
                        groupBy = groupBy + ", " + "vent.DESTIN_XX";
                        break;

                    case DailyMonitoringBreakCriterion.BatchProduct:
                        // Without the alias the key member would be CODDEN_DM, and the select's
                        // it.Key.PROLOT_XX would not resolve.
                        groupBy = groupBy + ", " + "lot.CODDEN_DM as PROLOT_XX";
                        break;

                    case DailyMonitoringBreakCriterion.BatchGrapeVariety:
                        groupBy = groupBy + ", " + "lot.CODCEP_CE as CEPLOT_XX";
                        break;

                    case DailyMonitoringBreakCriterion.BatchTown:
                        groupBy = groupBy + ", " + "lot.CODCOM_CO as COMLOT_XX";
                        break;

                    case DailyMonitoringBreakCriterion.Ranking:
                        groupBy = groupBy + ", " + "vent.CODAPP_AP";
                        break;

                    case DailyMonitoringBreakCriterion.RightTown:
                        // surface is matched on the weighing row's year, CODTIE_TI and IDENTP_SU;
                        // a row with no such surface has a null town.
                        groupBy = groupBy + ", " + "surface.CODCOM_CO as COMDRO_XX";
                        break;

                    case DailyMonitoringBreakCriterion.WeighedGrapeVariety:
                        groupBy = groupBy + ", " + "line.CODCEP_CE as CEPPES_XX";
                        break;

                    case DailyMonitoringBreakCriterion.HarvestTeam:
                        groupBy = groupBy + ", " + "line.CODEQU_EQ";
                        break;
                }
            }
        }
        // Strips the ", " added before the first entry, so the result can sit in front of
        // bill.DATPES_BP inside "new(...)".
        return groupBy.TrimStart(',', ' ');
    }

    /// <summary>
    /// This works like GetDailyWeighing, but the breaks are chosen from WeighingLineBreakCriterion,
    /// the weighing rows are filtered by lineOptions and their palette lines by paletteOptions.
    /// </summary>
    public async Task<IList<WeighingBreaks>> GetWeighingBreaks(ILanteNiaDal dal, FindOptions paletteOptions, FindOptions lineOptions, IList<WeighingLineBreakCriterion> breaks)
    {
        // Unlike GetDailyWeighing, the weighing rows are filtered before the break list is
        // checked; nothing runs against the database yet, as the queryables are deferred.
        IEfDal efDal = (IEfDal)dal;
        var qVent = this.CreateQueryable(dal, lineOptions, false).Where(x => x.TRCNSU_BP == 0 && (x.NUMERO_BP.StartsWith("C") == false));
        if (breaks == null || breaks.Count == 0)
        {
            throw new ArgumentException("There must be at least one break");
        }

        // The lines come through WeighingPaletteManager, so paletteOptions narrows them, and
        // through the inner join also narrows which weighing rows count.
        IQueryable<pbprapp> qline = new WeighingPaletteManager().CreateQueryable(dal, paletteOptions, false);
        IQueryable<pbpesee> qBills = efDal.Context.Set<pbpesee>();

        // The key has no date, so each group spans the whole filtered period. Example: [Center,
        // RightTown] gives "new(vent.CNTPES_XX, surfRight.CODCOM_CO as COMDRO_XX)".
        string onClauseBreakLine = String.Format("new({0})", this.GetWeighingGroupByBreaks(breaks));
        // Crates adds NBRCAI_BP the same way Weight adds PDSNET_BP: once per joined line row.
        string selectBreak = "new({0}, Sum(vent.PDSNET_BP) as Weight, Sum(vent.NBRCAI_BP) as Crates, Min(As(bill.DATPES_BP, \"string\") + As(bill.HEUPES_BP, \"string\")) as MinDateTime, Max(As(bill.DATPES_BP, \"string\") + As(bill.HEUPES_BP, \"string\")) as MaxDateTime)";
        selectBreak = string.Format(selectBreak, this.GetWeighingSelectBreaks(breaks));

        var query = qVent.Join(qline,
                                 vent => new { vent.ANNEEV_XX, vent.CNTPES_XX, vent.NUMERO_BP, vent.IDTAPP_BP, vent.TRCNSU_BP },
                                 line => new { line.ANNEEV_XX, line.CNTPES_XX, line.NUMERO_BP, line.IDTAPP_BP, line.TRCNSU_BP },
                                 (vent, line) => new { vent, line }
                                )
                        .Join(qBills, x => new { x.line.ANNEEV_XX, x.line.CNTPES_XX, x.line.NUMERO_BP },
                                      bill => new { bill.ANNEEV_XX, bill.CNTPES_XX, bill.NUMERO_BP },
                                      (ventLine, bill) => new { vent = ventLine.vent, line = ventLine.line, bill });
        // The harvester, recipient, surfaces and batch that the group-by breaks read, when they exist.
        var joined = from x in query
                     join harvester in efDal.Context.Set<ptiersp>() on x.vent.CODTIE_TI equals harvester.CODTIE_TI into harvesters
                     from harvester in harvesters.DefaultIfEmpty()
                     join recipient in efDal.Context.Set<ptiersp>() on x.vent.DESTIN_XX equals recipient.CODTIE_TI into recipients
                     from recipient in recipients.DefaultIfEmpty()
                     join surfRight in efDal.Context.Set<psurfac>() on new { x.vent.ANNEEV_XX, x.vent.CODTIE_TI, x.vent.IDENTP_SU } equals new { surfRight.ANNEEV_XX, surfRight.CODTIE_TI, surfRight.IDENTP_SU } into rightSurfaces
                     from surfRight in rightSurfaces.DefaultIfEmpty()
                     join surfHarvest in efDal.Context.Set<psurfac>() on new { x.line.ANNEEV_XX, CODTIE_TI = x.line.SRFCTI_BP, IDENTP_SU = x.line.SRFCID_BP } equals new { surfHarvest.ANNEEV_XX, surfHarvest.CODTIE_TI, surfHarvest.IDENTP_SU } into harvestSurfaces
                     from surfHarvest in harvestSurfaces.DefaultIfEmpty()
                     join batch in efDal.Context.Set<pbplots>() on new { x.vent.ANNEEV_XX, CODCEN_CN = x.vent.CNTPES_XX, NUMLOT_LO = x.vent.LOTPES_BP } equals new { batch.ANNEEV_XX, batch.CODCEN_CN, batch.NUMLOT_LO } into batches
                     from batch in batches.DefaultIfEmpty()
                     select new { x.vent, x.line, x.bill, harvester, recipient, surfRight, surfHarvest, batch };

        // Grouping and aggregation run in one query, the same way as in GetDailyWeighing.
        var result = await joined.GroupBy(onClauseBreakLine, "it").Select(selectBreak).ToDynamicListAsync();

        List<WeighingBreaks> breaksList = new List<WeighingBreaks>();
        int nbBreaks = breaks.Count;

        foreach (var item in result)
        {
            // Weight takes the dynamic sum's own type, while Crates is cast to uint.
            var breakElt = new WeighingBreaks()
            {
                Weight = item.Weight,
                Crates = (uint)item.Crates,
                MinDateTime = MappingTools.MakeDateTime(item.MinDateTime),
                MaxDateTime = MappingTools.MakeDateTime(item.MaxDateTime),
                Breaks = new string[nbBreaks]
            };

            for (var i = 0; i < nbBreaks; i++)
            {
                breakElt.Breaks[i] = item["Break" + i];
            }
            breaksList.Add(breakElt);
        }

        return breaksList;

    }

    /// <summary>
    /// The separator starts empty and turns into ", " after the first criterion, so no trimming is
    /// needed. Member names match those given by GetWeighingGroupByBreaks.
    /// </summary>
    private string GetWeighingSelectBreaks(IList<WeighingLineBreakCriterion>? breaks)
    {
        System.Text.StringBuilder selectBuilder = new();
        string breakSeparator = string.Empty;
        int r = 0;
        if (breaks != null)
        {

            for (r = 0; r < breaks.Count; r++)
            {
                switch (breaks[r])
                {
                    case WeighingLineBreakCriterion.Center:
                        selectBuilder.Append(breakSeparator).Append("it.Key.CNTPES_XX");
                        break;

                    case WeighingLineBreakCriterion.Harvester:
                        selectBuilder.Append(breakSeparator).Append("it.Key.CODTIE_TI");
                        break;

                    case WeighingLineBreakCriterion.CommitmentRecipient:
                        selectBuilder.Append(breakSeparator).Append("it.Key.DESTIN_XX");
                        break;

                    case WeighingLineBreakCriterion.MarcGroupRecipient:
                        selectBuilder.Append(breakSeparator).Append("it.Key.DSTRGL_TI");
                        break;

                    case WeighingLineBreakCriterion.Ranking:
                        selectBuilder.Append(breakSeparator).Append("it.Key.CODAPP_AP");
                        break;

                    case WeighingLineBreakCriterion.GrapeBatch:
                        selectBuilder.Append(breakSeparator).Append("it.Key.LOTPES_BP");
                        break;

                    case WeighingLineBreakCriterion.RightTown:
                        selectBuilder.Append(breakSeparator).Append("it.Key.COMDRO_XX");
                        break;

                    case WeighingLineBreakCriterion.HarvestTown:
                        selectBuilder.Append(breakSeparator).Append("it.Key.COMCUE_XX");
                        break;

                    case WeighingLineBreakCriterion.WeighedGrapeVariety:
                        selectBuilder.Append(breakSeparator).Append("it.Key.CEPPES_XX");
                        break;

                    case WeighingLineBreakCriterion.DeliveryType:
                        selectBuilder.Append(breakSeparator).Append("it.Key.TYPLIV_TI");
                        break;

                    case WeighingLineBreakCriterion.Marc:
                        selectBuilder.Append(breakSeparator).Append("it.Key.NOMARC_MA");
                        break;
                }
                // The alias position r is the one the copy loops read back as "Break" + i.
                selectBuilder.Append(" as Break").Append(r);
                breakSeparator = ", ";
            }
        }
        return selectBuilder.ToString();
    }

    /// <summary>
    /// Builds the key members from the joined row's range variables vent, line, bill, harvester,
    /// recipient, surfRight, surfHarvest and batch, which GetWeighingBreaks and GetMinMaxDatetimes
    /// both project under these names.
    /// </summary>
    private string GetWeighingGroupByBreaks(IList<WeighingLineBreakCriterion>? breaks)
    {
        System.Text.StringBuilder groupByBuilder = new();
        string breakSeparator = string.Empty;
        int r = 0;
        if (breaks != null)
        {

            for (r = 0; r < breaks.Count; r++)
            {
                switch (breaks[r])
                {
                    case WeighingLineBreakCriterion.Center:
                        groupByBuilder.Append(breakSeparator).Append("vent.CNTPES_XX");
                        break;

                    case WeighingLineBreakCriterion.Harvester:
                        groupByBuilder.Append(breakSeparator).Append("vent.CODTIE_TI");
                        break;

                    case WeighingLineBreakCriterion.CommitmentRecipient:
                        groupByBuilder.Append(breakSeparator).Append("vent.DESTIN_XX");
                        break;

                    case WeighingLineBreakCriterion.MarcGroupRecipient:
                        // recipient is the ptiersp row matched on the weighing row's DESTIN_XX, a
                        // second left join on the same table as harvester.
                        groupByBuilder.Append(breakSeparator).Append("recipient.DSTRGL_TI");
                        break;

                    case WeighingLineBreakCriterion.Ranking:
                        groupByBuilder.Append(breakSeparator).Append("vent.CODAPP_AP");
                        break;

                    case WeighingLineBreakCriterion.GrapeBatch:
                        groupByBuilder.Append(breakSeparator).Append("vent.LOTPES_BP");
                        break;

                    case WeighingLineBreakCriterion.RightTown:
                        groupByBuilder.Append(breakSeparator).Append("surfRight.CODCOM_CO as COMDRO_XX");
                        break;

                    case WeighingLineBreakCriterion.HarvestTown:
                        // surfHarvest is matched on the line's SRFCTI_BP and SRFCID_BP, while
                        // surfRight uses the weighing row's own CODTIE_TI and IDENTP_SU, so
                        // RightTown and HarvestTown can differ for one row.
                        groupByBuilder.Append(breakSeparator).Append("surfHarvest.CODCOM_CO as COMCUE_XX");
                        break;

                    case WeighingLineBreakCriterion.WeighedGrapeVariety:
                        groupByBuilder.Append(breakSeparator).Append("line.CODCEP_CE as CEPPES_XX");
                        break;

                    case WeighingLineBreakCriterion.DeliveryType:
                        groupByBuilder.Append(breakSeparator).Append("harvester.TYPLIV_TI");
                        break;

                    case WeighingLineBreakCriterion.Marc:
                        // batch is the pbplots row matched on year, center and LOTPES_BP; weighing
                        // rows without one group under a null NOMARC_MA.
                        groupByBuilder.Append(breakSeparator).Append("batch.NOMARC_MA");
                        break;
                }
                breakSeparator = ", ";
            }
        }
        // Example: [Harvester, Marc] gives "vent.CODTIE_TI, batch.NOMARC_MA".
        return groupByBuilder.ToString();
    }

    /// <summary>
    /// Returns, per group of break values, only the earliest and latest bill date-time, grouped
    /// with the same helpers as GetWeighingBreaks.
    /// </summary>
    public async Task<IList<WeighingDateTime>> GetMinMaxDatetimes(ILanteNiaDal dal, FindOptions options, IList<WeighingLineBreakCriterion> breaks)
    {
        if (breaks == null || breaks.Count == 0)
        {
            throw new ArgumentException("There must be at least one break");
        }
        IEfDal efDal = (IEfDal)dal;
        var qVent = this.CreateQueryable(dal, options, false).Where(x => x.TRCNSU_BP == 0 && (x.NUMERO_BP.StartsWith("C") == false));

        // Here the lines are not filtered by any options, unlike GetWeighingBreaks; only the inner
        // join restricts them.
        IQueryable<pbprapp> qline = efDal.Context.Set<pbprapp>();

        IQueryable<pbpesee> qBills = efDal.Context.Set<pbpesee>();

        string onClauseBreakLine = String.Format("new({0})", this.GetWeighingGroupByBreaks(breaks));
        // With no sums, each result row holds just the Break members and the two date-time texts.
        string selectBreak = "new({0}, Min(As(bill.DATPES_BP, \"string\") + As(bill.HEUPES_BP, \"string\")) as MinDateTime, Max(As(bill.DATPES_BP, \"string\") + As(bill.HEUPES_BP, \"string\")) as MaxDateTime)";
        selectBreak = String.Format(selectBreak, this.GetWeighingSelectBreaks(breaks));

        var query = qVent.Join(qline,
                                 vent => new { vent.ANNEEV_XX, vent.CNTPES_XX, vent.NUMERO_BP, vent.IDTAPP_BP, vent.TRCNSU_BP },
                                 line => new { line.ANNEEV_XX, line.CNTPES_XX, line.NUMERO_BP, line.IDTAPP_BP, line.TRCNSU_BP },
                                 (vent, line) => new { vent, line }
                                )
                        .Join(qBills, x => new { x.line.ANNEEV_XX, x.line.CNTPES_XX, x.line.NUMERO_BP },
                                      bill => new { bill.ANNEEV_XX, bill.CNTPES_XX, bill.NUMERO_BP },
                                      (ventLine, bill) => new { vent = ventLine.vent, line = ventLine.line, bill });
        // The harvester, recipient, surfaces and batch that the group-by breaks read, when they exist.
        var joined = from x in query
                     join harvester in efDal.Context.Set<ptiersp>() on x.vent.CODTIE_TI equals harvester.CODTIE_TI into harvesters
                     from harvester in harvesters.DefaultIfEmpty()
                     join recipient in efDal.Context.Set<ptiersp>() on x.vent.DESTIN_XX equals recipient.CODTIE_TI into recipients
                     from recipient in recipients.DefaultIfEmpty()
                     join surfRight in efDal.Context.Set<psurfac>() on new { x.vent.ANNEEV_XX, x.vent.CODTIE_TI, x.vent.IDENTP_SU } equals new { surfRight.ANNEEV_XX, surfRight.CODTIE_TI, surfRight.IDENTP_SU } into rightSurfaces
                     from surfRight in rightSurfaces.DefaultIfEmpty()
                     join surfHarvest in efDal.Context.Set<psurfac>() on new { x.line.ANNEEV_XX, CODTIE_TI = x.line.SRFCTI_BP, IDENTP_SU = x.line.SRFCID_BP } equals new { surfHarvest.ANNEEV_XX, surfHarvest.CODTIE_TI, surfHarvest.IDENTP_SU } into harvestSurfaces
                     from surfHarvest in harvestSurfaces.DefaultIfEmpty()
                     join batch in efDal.Context.Set<pbplots>() on new { x.vent.ANNEEV_XX, CODCEN_CN = x.vent.CNTPES_XX, NUMLOT_LO = x.vent.LOTPES_BP } equals new { batch.ANNEEV_XX, batch.CODCEN_CN, batch.NUMLOT_LO } into batches
                     from batch in batches.DefaultIfEmpty()
                     select new { x.vent, x.line, x.bill, harvester, recipient, surfRight, surfHarvest, batch };

        var result = await joined.GroupBy(onClauseBreakLine, "it").Select(selectBreak).ToDynamicListAsync();

        List<WeighingDateTime> breaksList = new List<WeighingDateTime>();
        int nbBreaks = breaks.Count;

        foreach (var item in result)
        {
            var breakElt = new WeighingDateTime()
            {
                MinDateTime = MappingTools.MakeDateTime(item.MinDateTime),
                MaxDateTime = MappingTools.MakeDateTime(item.MaxDateTime),
                Breaks = new string[nbBreaks]
            };

            for (var i = 0; i < nbBreaks; i++)
            {
                // Breaks is filled by position, as in the other grouped methods.
                breakElt.Breaks[i] = item["Break" + i];
            }
            breaksList.Add(breakElt);
        }

        return breaksList;

    }

    /// <summary>
    /// Returns net weight per batch number for one year and center. The key is LOTPES_BP and the
    /// value is the sum of PDSNET_BP as decimal.
    /// </summary>
    public async Task<IDictionary<string, decimal>> GetWeighingsForDockProfile(ILanteNiaDal dal, string year, string center, ICollection<string>? batches = null, FindOptions? weighingLineOptions = null)
    {
        var efDal = (IEfDal)dal;

        // The weighing rows are filtered directly here, not through CreateQueryable, with the same
        // exclusion of non-zero TRCNSU_BP and numbers beginning with "C".
        IQueryable<pbpvent> qVent = efDal.Context.Set<pbpvent>()
            .Where(vent => vent.ANNEEV_XX == year
                && vent.CNTPES_XX == center
                && vent.TRCNSU_BP == 0
                && vent.NUMERO_BP.StartsWith("C") == false);

        // A null or empty batch collection applies no batch filter, since batches?.Count > 0 is
        // false for both.
        if (batches?.Count > 0)
        {
            qVent = qVent.Where(v => batches.Contains(v.LOTPES_BP));
        }

        // This stays an IQueryable and is not run on its own; its Contains below becomes part of
        // the main query.
        var paletteIdsQuery = efDal.Context.Set<ppallot>()
            .Where(assignment => assignment.ANNEEV_XX == year && assignment.CNTPES_XX == center)
            .Select(assignment => assignment.IDTPAL_MP);

        var paletteMgr = new WeighingPaletteManager();
        // weighingLineOptions may be null here; it is passed to CreateQueryable as given.
        IQueryable<pbprapp> qline = paletteMgr.CreateQueryable(dal, weighingLineOptions, true);

        // A line is kept when its IDTPAL_MP is empty or is not among the palettes assigned for
        // this year and center. The kept weighing rows are then grouped by batch and their net
        // weights summed.
        var query = qVent.Join(qline,
                                 vent => new { vent.ANNEEV_XX, vent.CNTPES_XX, vent.NUMERO_BP, vent.IDTAPP_BP, vent.TRCNSU_BP },
                                 line => new { line.ANNEEV_XX, line.CNTPES_XX, line.NUMERO_BP, line.IDTAPP_BP, line.TRCNSU_BP },
                                 (vent, line) => new { vent, line }
                        )
                        .Where(ventLine => ventLine.line.IDTPAL_MP == "" || !paletteIdsQuery.Contains(ventLine.line.IDTPAL_MP))
                        .GroupBy(ventLine => ventLine.vent.LOTPES_BP, ventLine => ventLine.vent)
                        .Select(ventGroup => new Tuple<string, decimal>(ventGroup.Key, (decimal)ventGroup.Sum(v => v.PDSNET_BP)))
                    ;

        // Grouping makes each batch number appear once, so ToDictionary meets no duplicate keys; a
        // batch with no kept lines is absent rather than mapped to zero.
        return (await query.ToListAsync()).ToDictionary(x => x.Item1, x => x.Item2);
    }
}
