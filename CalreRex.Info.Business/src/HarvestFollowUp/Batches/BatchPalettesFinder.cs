/*
 * Finds palette batches for a filter in three queries. First it reads the palettes matching the
 * year, centers, state and the creation or expedition sub-filters. Then it reads the palette-batch
 * links for those palette identifiers. Finally PaletteBatchWorker loads the linked batches for the
 * filter year, and can also load their palettes and actions. When no palette or no link matches,
 * the result is null rather than an empty list.
 */
using CalreRex.Data.Base.Model;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using System.Linq.Dynamic.Core;

namespace CalreRex.Info.Business.HarvestFollowUp.Batches;

/// <summary>
/// Finder de lots de palettes
/// </summary>
public class BatchPalettesFinder
{
    private Data.Entities.IDalApports dal;

    /// <summary>
    /// Initialise <see cref="BatchPalettesFinder"/>
    /// </summary>
    /// <param name="dal"></param>
    public BatchPalettesFinder(Data.Entities.IDalApports dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Trouve les lots de palettes en fonction des filtres et des options
    /// </summary>
    /// <param name="filter"></param>
    /// <param name="options"></param>
    /// <returns></returns>
    public async Task<IList<BatchPalettesInfo>?> Find(BatchPalettesFilter filter, BatchPalettesFindOptions options)
    {
        // Plain column criteria and the richer creation/expedition criteria are built separately
        // because FindPalettes takes them as two arguments.
        var dalOptions = CreateOptionsFromFilter(filter);
        var additionalFilter = CreateAdditionalFilter(filter);

        var mgrPmcupal = ManagerFactory.GetManager<IPaletteManager>();
        // The palette query is materialized into a list so its identifiers can be enumerated for
        // the link query.
        var palettes = await mgrPmcupal.FindPalettes(this.dal.Dal, dalOptions, additionalFilter).ReadOnly().ToListAsync();

        // Stopping here avoids building an IN criterion from an empty list and makes the
        // no-palette case return null.
        if (palettes == null || palettes.Count == 0)
        {
            return null;
        }

        var optionsLink = new FindOptions();
        var list = palettes.Select(x => x.IDTPAL_MP).ToList();
        optionsLink.AddCriterion(Criteria.In("IDTPAL_MP", list));
        var mgrLink = ManagerFactory.GetManager<ILinkPaletteBatchManager>();
        // Every link row whose palette is among the found palettes is returned, so a batch tied to
        // several matched palettes has one link per palette.
        var links = await mgrLink.GetAllAsync(this.dal.Dal, optionsLink);

        if (links == null || links.Count == 0)
        {
            return null;
        }

        var worker = new PaletteBatchWorker(this.dal, null);

        // Batch identifiers are passed as they come from the links, so the array holds a batch id
        // once per linked palette; the filter year is passed as well.
        var batches = await worker.GetFullBatches(filter.Year, links.Select(x => x.IDTLOT_ML).ToArray());

        // The property pattern skips palette loading when options is null; WithActions counts only
        // when exactly true.
        if (options is { WithPalettes: true })
        {
            await worker.RetrievePalettes(batches, options.WithActions == true);
        }

        return batches;
    }

    private FindOptions CreateOptionsFromFilter(BatchPalettesFilter filter)
    {
        var options = new FindOptions();

        AddBasicOptions(options, filter);

        // Both "INC" and "OUT" restrict the palette state to END or ENC, while "INP" restricts it
        // to RED or REC. Any other value, including null, adds no state criterion.
        switch (filter.Position)
        {
            case "INC":
                options.AddCriterion(Criteria.In("ETACRT_MP", new[] { "END", "ENC" }));
                break;
            case "OUT":
                options.AddCriterion(Criteria.In("ETACRT_MP", new[] { "END", "ENC" }));
                break;
            case "INP":
                options.AddCriterion(Criteria.In("ETACRT_MP", new[] { "RED", "REC" }));
                break;
        }

        return options;
    }

    private void AddBasicOptions(FindOptions options, BatchPalettesFilter filter)
    {
        // The year criterion is added every time, but the departure and arrival centers are added
        // only when they are not null.
        options.AddCriterion(Criteria.Equals("ANNEEV_XX", filter.Year));

        if (filter.DepartureCenter != null)
        {
            options.AddCriterion(Criteria.Equals("CENDEP_MP", filter.DepartureCenter));
        }

        if (filter.ArrivalCenter != null)
        {
            options.AddCriterion(Criteria.Equals("CENARR_MP", filter.ArrivalCenter));
        }
    }

    private PalettesAdditionalFilter CreateAdditionalFilter(BatchPalettesFilter filter)
    {
        var additional = new PalettesAdditionalFilter();

        // The creation sub-filter is set when either the user is non-empty or the date is present,
        // so one of its two fields may still be null.
        if (!string.IsNullOrEmpty(filter.CreatorUser) || filter.CreationDate.HasValue)
        {
            additional.Creation = new CreationFilter()
            {
                User = filter.CreatorUser,
                CreationDate = filter.CreationDate,
            };
        }

        // HasExpeditionFilter returns true only when Expedition is not null, which is why the
        // null-forgiving operator below holds.
        if (HasExpeditionFilter(filter))
        {
            additional.Expedition = new ExpeditionFilter()
            {
                User = filter.Expedition!.SenderUser,
                ExpeditionDates = filter.Expedition.ExpeditionDates != null ? new(filter.Expedition.ExpeditionDates.Item1, filter.Expedition.ExpeditionDates.Item2) : null,
                StartDeposit = filter.Expedition.DepartureCenter,
                EndDeposit = filter.Expedition.ArrivalCenter,
            };
        }

        return additional;
    }

    /// <summary>
    /// Returns true as soon as one expedition field is set, checked in this order: sender, lower
    /// date bound, upper date bound, departure center, arrival center. An empty sender string
    /// counts as unset, but the centers are compared only to null.
    /// </summary>
    private bool HasExpeditionFilter(BatchPalettesFilter filter)
    {
        if (filter.Expedition != null)
        {
            if (!string.IsNullOrEmpty(filter.Expedition.SenderUser))
            {
                return true;
            }

            if (filter.Expedition.ExpeditionDates != null)
            {
                if (filter.Expedition.ExpeditionDates.Item1.HasValue)
                {
                    return true;
                }

                if (filter.Expedition.ExpeditionDates.Item2.HasValue)
                {
                    return true;
                }
            }

            if (filter.Expedition.DepartureCenter != null)
            {
                return true;
            }

            if (filter.Expedition.ArrivalCenter != null)
            {
                return true;
            }
        }

        return false;
    }
}
