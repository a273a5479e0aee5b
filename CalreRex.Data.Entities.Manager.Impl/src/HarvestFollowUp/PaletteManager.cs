/*
 * Searches pallets and builds grouped pallet reports. FindPalettes and FindPalettesThroughActions
 * both start from CreateFindQuery and wrap the composed query in an EfQuery; the second one keeps
 * only pallets that have matching actions. GetReports projects each filtered pallet onto
 * PaletteInformations, then groups and aggregates the rows with System.Linq.Dynamic.Core strings
 * built from the requested breaks. It reads the dynamic rows back into PaletteReport objects. The
 * break helpers must agree with each other: GetBreakColumn names PaletteInformations properties,
 * and the Break{index} aliases made by GetSelectColumn are the names GetBreakValue reads.
 */
using CalreRex.Data.Entities.Manager.Base;
using BriroDor.Base;
using CalreRex.Data.Entities.Model;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using BriroDor.EntityFramework.Base;
using System.Collections.Generic;
using System.Threading.Tasks;
using BriroDor.EntityFramework.Core.Base;
using Id.Common.Query;
using System.Linq;
using System;
using Microsoft.EntityFrameworkCore;
using System.Linq.Dynamic.Core;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp;

/// <summary>
/// Implementation de l'IPaletteManager
/// </summary>
public partial class PaletteManager : AbstractManager<pmcupal, uint>, IPaletteManager
{
    #region IPaletteManager

    public IQuery<pmcupal> FindPalettes(ILanteNiaDal dal, FindOptions? options,
        PalettesAdditionalFilter? filter)
    {
        var query = CreateFindQuery(dal, options, filter);
        return new EfQuery<pmcupal>(dal as IEfDal, query);
    }

    public IQuery<pmcupal> FindPalettesThroughActions(ILanteNiaDal dal, FindOptions? paletteOptions,
        FindOptions? actionOptions, PalettesAdditionalFilter? addFilter)
    {
        // With no action criteria, the join is skipped and the result is the same as FindPalettes
        // with the pallet options and filter.
        if (actionOptions.Criteria.Count == 0)
        {
            return FindPalettes(dal, paletteOptions, addFilter);
        }

        var actionManager = new PaletteActionManager();
        var actionQuery = actionManager.CreateQueryable(dal, actionOptions, true);
        var paletteQuery = CreateFindQuery(dal, paletteOptions, addFilter);

        // This is an inner join on pallet identifier, so pallets without a matching action drop
        // out. A pallet matching three actions comes out three times.
        var joined = paletteQuery.Join(actionQuery,
            pal => pal.IDTPAL_MP,
            act => act.IDTPAL_MP,
            (pal, act) => pal);

        // Distinct folds those repeats back to one row per pallet.
        return new EfQuery<pmcupal>(dal as IEfDal, joined.Distinct());
    }

    /// <summary>
    /// Groups the filtered pallets by the requested breaks and, per group, counts the pallets and
    /// sums their crates and the net weight of their active weighing.
    /// </summary>
    public async Task<IList<PaletteReport>>
        GetReports(ILanteNiaDal dal, FindOptions options, IList<PaletteBreakCriterion> breaks,
            PalettesAdditionalFilter? filter = null)
    {
        var q = CreateFindQuery(dal, options, filter);
        var context = ((IEfDal)dal).Context;
        // Weight is a correlated subquery. It sums PDSNET_PP over pmcupes rows that are ACTIVE_XX
        // and whose IDTACT_MA is an action of this pallet in pmcuact.
        var paletteReport = await q.Select(p => new PaletteInformations
            {
                HarvestTeam = p.CODEQU_EQ,
                CreationDate = p.DATCRPL_MP,
                Harvester = p.CODTIE_TI,
                GrapeVariety = p.CODCEP_CE,
                Town = p.CODCOM_CO,
                SurfaceIdentifier = p.IDENTP_SU,
                Center = p.CENARR_MP,
                Vehicle = p.VEHCRT_MP,
                CustomData1 = p.PART01_MP,
                CustomData2 = p.PART02_MP,
                CustomData3 = p.PART03_MP,
                CustomData4 = p.PART04_MP,
                CustomData5 = p.PART05_MP,
                QualityNotation = p.CODNOT_NQ,
                Weight = context.Set<pmcupes>().Where(w => w.ACTIVE_XX && context.Set<pmcuact>()
                    .Any(a => a.IDTACT_MA == w.IDTACT_MA && a.IDTPAL_MP == p.IDTPAL_MP)).Sum(w => w.PDSNET_PP),
                Crates = p.NBRCAI_MP
            })
            .GroupBy($"new({GetBreaksString(breaks, (b, _) => GetBreakColumn(b))})")
            .Select($"new({GetBreaksString(breaks, GetSelectColumn)}, sum(Weight) as Weight, sum(Crates) as Crates, count() as Count)")
            .ToDynamicListAsync();

        List<PaletteReport> report = new();
        foreach (var l in paletteReport)
        {
            // Each dynamic row is one group. Breaks holds that group's key values as strings, in
            // the order of breaks, and the totals come from the Weight, Crates and Count aliases.
            var sub = new PaletteReport
            {
                Details = new Dictionary<PaletteBreakCriterion, object>(),
                Weight = l.Weight,
                Crates = l.Crates,
                Count = l.Count,
                Breaks = breaks.Select((_, i) => (string)GetBreakValue(l, i, breaks)).ToArray(),
                Id = GetBreaksString(breaks, (_, _) => "")
            };
            report.Add(sub);
        }

        return report;
    }

    #endregion

    private string GetBreakValue(dynamic obj, int index, IList<PaletteBreakCriterion> breaks)
    {
        // Reads the alias that GetSelectColumn gave this key column; index 2 reads Break2.
        object temp = obj["Break" + index.ToString()];

        if (breaks[index] == PaletteBreakCriterion.CreationDate)
        {
            // Creation dates are formatted as year-month-day. Other values use ToString, and a
            // null key becomes an empty string.
            return ((DateOnly)temp).ToString("yyyy-MM-dd");
        }

        return temp?.ToString() ?? string.Empty;
    }

    private string GetBreaksString(IList<PaletteBreakCriterion> breaks,
        Func<PaletteBreakCriterion, int, string> func)
    {
        if (breaks == null)
        {
            return "";
        }

        string res = "";
        string idx = "";
        int c = 0;
        // idx is empty before the first item and ", " afterwards, so separators go only between
        // items. c is the zero-based position passed to func.
        foreach (var brk in breaks)
        {
            res += idx;
            res += func(brk, c);
            idx = ", ";
            ++c;
        }

        return res;
    }

    /// <summary>
    /// Dynamic LINQ resolves these strings by name at run time, so they must match the
    /// PaletteInformations property names. A value not listed throws ArgumentException.
    /// </summary>
    private string GetBreakColumn(PaletteBreakCriterion brk) =>
        brk switch
        {
            PaletteBreakCriterion.HarvestTeam => "HarvestTeam",
            PaletteBreakCriterion.CreationDate => "CreationDate",
            PaletteBreakCriterion.Harvester => "Harvester",
            PaletteBreakCriterion.GrapeVariety => "GrapeVariety",
            PaletteBreakCriterion.Town => "Town",
            PaletteBreakCriterion.Surface => "SurfaceIdentifier",
            PaletteBreakCriterion.Center => "Center",
            PaletteBreakCriterion.Vehicle => "Vehicle",
            PaletteBreakCriterion.CustomData1 => "CustomData1",
            PaletteBreakCriterion.CustomData2 => "CustomData2",
            PaletteBreakCriterion.CustomData3 => "CustomData3",
            PaletteBreakCriterion.CustomData4 => "CustomData4",
            PaletteBreakCriterion.CustomData5 => "CustomData5",
            PaletteBreakCriterion.QualityNotation => "QualityNotation",
            _ => throw new ArgumentException("Unknown break value"),
        };

    /// <summary>
    /// For breaks [Town, CreationDate], GetReports groups on "new(Town, CreationDate)" and selects
    /// "new(it.Key.Town as Break0, it.Key.CreationDate as Break1, sum(Weight) as Weight, ...)".
    /// </summary>
    private string GetSelectColumn(PaletteBreakCriterion brk, int index)
        => $"it.Key.{GetBreakColumn(brk)} as Break{index}";


    #region IManager

    /// <inheritdoc />
    public override uint GetKey(pmcupal? obj)
    {
        return obj?.NUMENR_XX ?? 0;
    }
    #endregion

    /// <summary>
    /// One pallet's break values, crates and weight; the report groups them by the requested breaks.
    /// </summary>
    private struct PaletteInformations
    {
        /// <summary>
        /// These property names are used only as text by the dynamic GroupBy, so renaming one fails
        /// at run time, not at compile time.
        /// </summary>
        public string HarvestTeam { get; set; }
        public DateOnly CreationDate { get; set; }
        public string Harvester { get; set; }
        public string GrapeVariety { get; set; }
        public string Town { get; set; }
        public string SurfaceIdentifier { get; set; }
        public string Center { get; set; }
        public string Vehicle { get; set; }
        public string CustomData1 { get; set; }
        public string CustomData2 { get; set; }
        public string CustomData3 { get; set; }
        public string CustomData4 { get; set; }
        public string CustomData5 { get; set; }
        public string QualityNotation { get; set; }
        /// <summary>
        /// Weight and Crates are per-pallet values that are summed again for each group.
        /// </summary>
        public double Weight { get; set; }
        public int Crates { get; set; }
    }
}
