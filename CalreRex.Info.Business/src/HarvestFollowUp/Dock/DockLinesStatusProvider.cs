/*
 * Builds dock line status views for one center and year by reading dock lines, attaching grape
 * batches to them, then adding palette and weighing usage to each batch. GetStatuses runs
 * GetDockLines, FillWithBatches and FillWithAssignments in that order. GetBachesStatuses skips
 * dock lines and puts the requested batches into a single container status before the same
 * assignment step. FillWithAssignments indexes the batches by number in one dictionary that the
 * palette and weighing steps both add to, and then reads first and last weighing instants per
 * batch.
 */
using System.Collections;
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Harvest.Batch;
using CalreRex.Info.Model.Entities;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock;

/// <summary>
/// Every query goes through the injected IDalApports, using managers obtained from ManagerFactory;
/// the instance itself holds no other state.
/// </summary>
public class DockLinesStatusProvider
{
    private readonly IDalApports dal;

    public DockLinesStatusProvider(IDalApports dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Wraps the single batch number in a list and takes the first result, so it returns null when
    /// no pbplots row matches the year, center and number.
    /// </summary>
    public async Task<BatchAssignmentInfo?> GetBatchStatus(GrapeBatchKey batch)
    {
        return (await GetBachesStatuses(batch.Year, batch.Center, new List<string>() { batch.Number })).FirstOrDefault();
    }
    
    /// <summary>
    /// Returns the batch infos in NUMLOT_LO order with usage filled in; batch numbers that match no
    /// row are simply absent from the list.
    /// </summary>
    public async Task<IList<BatchAssignmentInfo>?> GetBachesStatuses(string year, string center, IList<string> batches)
    {
        var batchManager = ManagerFactory.GetManager<IGrapesBatchManager>();

        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals(PbplotsFields.ANNEEV_XX, year));
        options.AddCriterion(Criteria.Equals(PbplotsFields.CODCEN_CN, center));
        options.AddCriterion(Criteria.In(PbplotsFields.NUMLOT_LO, batches));
        options.OrderBy(PbplotsFields.NUMLOT_LO);
        
        var dbLineBatches = await batchManager.GetAllAsync(dal.Dal, options);

        // This status has no dock line number and only serves as a container, so
        // FillWithAssignments can work on a plain list of dock line statuses.
        var dockLine = new DockLineStatusInfo()
        {
            Year = year,
            Center = center,
            Batches = new List<BatchAssignmentInfo>()
        };
        foreach (var batch in dbLineBatches)
        {
            dockLine.Batches.Add(new BatchAssignmentInfo()
            {
                BatchCapacity = (decimal)batch.CAPACI_LO,
                BatchNumber = batch.NUMLOT_LO
            });
        }

        // No ExcludedPalettes are set here, so no palettes are filtered out of the usage figures.
        var statusOptions = new DockLineStatusOptions()
        {
            Year = year,
            Center = center,
            Batches = batches
        };
        // `[dockLine]` is a collection expression building a one-element list.
        await FillWithAssignments([dockLine], statusOptions);

        return dockLine.Batches;
    }

    public async Task<IList<DockLineStatusInfo>> GetStatuses(DockLineStatusOptions options)
    {
        // The order matters: batches can only be attached to statuses that already exist, and
        // assignments are looked up only for batches that were attached.
        IList<DockLineStatusInfo> statuses = await GetDockLines(options);
        statuses = await FillWithBatches(statuses, options);
        await FillWithAssignments(statuses, options);
        return statuses;
    }

    private async Task<IList<DockLineStatusInfo>> GetDockLines(DockLineStatusOptions options)
    {
        var dockLinesManager = ManagerFactory.GetManager<ICenterDockLineManager>();

        var findOptions = new FindOptions();
        // Dock lines are filtered by center only, because they do not depend on the year; sorting
        // by ORDRES_XX then NUMLIG_LQ gives the display order.
        findOptions.Where(Criteria.Equals(PlquaisFields.CODCEN_CN, options.Center));
        findOptions.OrderBy(PlquaisFields.ORDRES_XX, PlquaisFields.NUMLIG_LQ);
        
        IList<plquais> dockLines = await dockLinesManager.GetAllAsync(dal.Dal, findOptions);
        if (dockLines == null)
        {
            // A null result becomes an empty list, so callers can keep adding to it.
            return Array.Empty<DockLineStatusInfo>().ToList();
        }

        IList<DockLineStatusInfo> statuses = new List<DockLineStatusInfo>();
        foreach (plquais dockLine in dockLines)
        {
            statuses.Add(new DockLineStatusInfo()
            {
                Year = options.Year,
                Center = options.Center,
                DockLineNumber = dockLine.NUMLIG_LQ,
                DockLineName = dockLine.NUMAFF_LQ,
                Capacity = (decimal)dockLine.CAPACI_LQ
            });
        }

        return statuses;
    }

    private async Task<IList<DockLineStatusInfo>> FillWithBatches(IList<DockLineStatusInfo> statuses, DockLineStatusOptions options)
    {
        IList<pbplots>? batches = await GetBatches(options);
        if (batches == null)
        {
            return statuses;
        }
        
        // This extra status is appended after the real dock lines and leaves DockLineNumber unset.
        // It collects batches whose LIGTRV_LQ equals that unset value. Because it comes last,
        // FirstOrDefault prefers a real dock line carrying the same number.
        statuses.Add(new DockLineStatusInfo()
        {
            Year = options.Year,
            Center = options.Center
        });
        
        foreach (var batch in batches)
        {
            // A batch whose LIGTRV_LQ matches no status is dropped from the result.
            var targetStatus = statuses.FirstOrDefault(s => s.DockLineNumber == batch.LIGTRV_LQ);
            if (targetStatus != null)
            {
                targetStatus.Batches ??= new List<BatchAssignmentInfo>();
                targetStatus.Batches.Add(new BatchAssignmentInfo()
                {
                    BatchNumber = batch.NUMLOT_LO,
                    BatchCapacity = (decimal)batch.CAPACI_LO
                });
            }
        }

        if (options.Batches != null &&
            options.Batches.Count > 0) // Filter out on dock lines without these batches on
        {
            // When a batch filter is given, empty statuses are removed, and this can include the
            // extra status appended above.
            return statuses.Where(s => s.Batches != null && s.Batches.Count > 0).ToList();
        }
        
        return statuses;
    }

    /// <summary>
    /// Merges three queries that share the year, center and optional batch filter, each working on
    /// its own clone of the base options.
    /// </summary>
    private async Task<IList<pbplots>?> GetBatches(DockLineStatusOptions options)
    {
        var gbm = ManagerFactory.GetManager<IGrapesBatchManager>();

        var findOptions = new FindOptions();
        findOptions.AddCriterion(Criteria.Equals(PbplotsFields.ANNEEV_XX, options.Year));
        findOptions.AddCriterion(Criteria.Equals(PbplotsFields.CODCEN_CN, options.Center));
        if (options.Batches != null &&
            options.Batches.Count > 0)
        {
            findOptions.AddCriterion(Criteria.In(PbplotsFields.NUMLOT_LO, options.Batches));
        }
        
        findOptions.OrderBy(PbplotsFields.NUMLOT_LO);

        var batches = new List<pbplots>();
        
        // Get existing assignments
        FindOptions existingAssignmentsOptions = findOptions.Clone();
        // First query: batches already placed on a dock line, meaning LIGTRV_LQ is not 0.
        existingAssignmentsOptions.AddCriterion(Criteria.Different(PbplotsFields.LIGTRV_LQ, 0));
        IList<pbplots> existingAssignmentsBatches = await gbm.GetAllAsync(dal.Dal, existingAssignmentsOptions);
        batches.AddRange(existingAssignmentsBatches);

        FindOptions rotationOptions = findOptions.Clone();
        // Second query: batches with LIGTRV_LQ equal to 0 and NOMARC_MA equal to string.Empty.
        rotationOptions.AddCriterion(Criteria.Equals(PbplotsFields.LIGTRV_LQ, 0));
        rotationOptions.AddCriterion(Criteria.Equals(PbplotsFields.NOMARC_MA, string.Empty));
        IList<pbplots> rotationBatches = await gbm.GetAllAsync(dal.Dal, rotationOptions);
        batches.AddRange(rotationBatches);

        // 3rd part : Batches that are not yet assigned but have one or more palettes already assigned on the dock aspects
        if (options.Palettes?.Any() == true)
        {
            // This query starts from fresh options rather than a clone, so the options.Batches
            // filter does not apply to these batches. Their numbers come from palette assignments
            // instead.
            FindOptions batchesOptionsOfPalletsAssignments = new FindOptions();
            batchesOptionsOfPalletsAssignments
                .Where(Criteria.Equals(PpallotFields.ANNEEV_XX, options.Year))
                .And(Criteria.Equals(PpallotFields.CNTPES_XX, options.Center))
                .And(Criteria.In(PpallotFields.IDTPAL_MP, options.Palettes));
            var paletteBatchAssignmentManager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();
            IList<ppallot> palletsAssignments = await paletteBatchAssignmentManager.GetAllAsync(dal.Dal,
                batchesOptionsOfPalletsAssignments);
            if (palletsAssignments != null &&
                palletsAssignments.Any() == true)
            {
                FindOptions batchesOptions = new FindOptions();
                batchesOptions
                    .Where(Criteria.Equals(PbplotsFields.ANNEEV_XX, options.Year))
                    .And(Criteria.Equals(PbplotsFields.CODCEN_CN, options.Center))
                    .And(Criteria.In(PbplotsFields.NUMLOT_LO,
                        palletsAssignments.Select(x => x.NUMLOT_LO)));
                IList<pbplots> batchesOfPalletsAssignments =
                    await gbm.GetAllAsync(dal.Dal, batchesOptions);
                batches.AddRange(batchesOfPalletsAssignments);
            }
        }
        
        // Distinct depends on pbplots equality to collapse rows returned by more than one query.
        return batches.Distinct().ToList();
    }

    private async Task FillWithAssignments(IList<DockLineStatusInfo> statuses, DockLineStatusOptions options)
    {
        // ToDictionary throws if the same batch number appears under two statuses. The dictionary
        // values are the same BatchAssignmentInfo objects held in statuses, so filling them also
        // updates the statuses.
        var batchesDict = statuses
            .Where(s => s.Batches != null)
            .SelectMany(s => s.Batches!)
            .ToDictionary(x => x.BatchNumber, x => x);
        
        if (batchesDict?.Count == 0)
        {
            // When there are no batches, every assignment query is skipped.
            return;
        }
        
        // Both fill steps add to the same TotalAssignment. CompleteUsageInformations has to run
        // last because it reads the Palettes lists that the first step fills.
        await FillWithPalettesAssignments( batchesDict, options);
        await FillWithWeighingAssignments( batchesDict, options);
        await CompleteUsageInformations(statuses);
    }

    private async Task FillWithPalettesAssignments( IDictionary<string, BatchAssignmentInfo> batchesDict, DockLineStatusOptions options)
    {
        var batchesKeys = batchesDict.Keys;
        var paletteBatchAssignmentManager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();
        
        var batchEffectiveAssignmentOptions = new FindOptions();
        batchEffectiveAssignmentOptions
            .Where(Criteria.Equals(PpallotFields.ANNEEV_XX, options.Year))
            .And(Criteria.Equals(PpallotFields.CNTPES_XX, options.Center))
            .And(Criteria.In(PpallotFields.NUMLOT_LO, batchesKeys));
        if (options.ExcludedPalettes != null &&
            options.ExcludedPalettes.Count > 0)
        {
            // Excluded palettes are left out here and also in the weighing query, so neither total
            // counts them.
            batchEffectiveAssignmentOptions.AddCriterion(Criteria.Not(Criteria.In(PpallotFields.IDTPAL_MP, options.ExcludedPalettes)));
        }
        
        // Sorting by INSTAN_PL keeps each batch's Palettes list in chronological order.
        batchEffectiveAssignmentOptions.AddToOrderBy(PpallotFields.INSTAN_PL);
        
        IList<ppallot> effectiveAssignments = await paletteBatchAssignmentManager.GetAllAsync( dal.Dal, batchEffectiveAssignmentOptions);
        if (effectiveAssignments == null)
        {
            return;
        }

        foreach (ppallot assignment in effectiveAssignments)
        {
            BatchAssignmentInfo batchStatus = batchesDict[assignment.NUMLOT_LO];
            batchStatus.Usage ??= new BatchUsageInfo();
            batchStatus.Usage.Palettes ??= new List<PaletteAssignment>();
            batchStatus.Usage.Palettes.Add(new PaletteAssignment()
            {
                PaletteIdentifier = assignment.IDTPAL_MP,
                Quantity = (decimal)assignment.QTEPAL_PL,
                Assignment = assignment.INSTAN_PL.Equals(DateTime.MinValue) ? null : assignment.INSTAN_PL
            });
            // Quantities add up per batch, so palettes of 120 and 80 give a TotalAssignment of 200
            // before weighings are added.
            batchStatus.Usage.TotalAssignment += (decimal)assignment.QTEPAL_PL;
        }
    }
    
    private async Task FillWithWeighingAssignments(IDictionary<string, BatchAssignmentInfo> batchesDict, DockLineStatusOptions options)
    {
        var batchesKeys = batchesDict.Keys;

        var manager = ManagerFactory.GetManager<IWeighingVentilationManager>();

        var findOptions = new FindOptions();
        if (options.ExcludedPalettes != null &&
            options.ExcludedPalettes.Count > 0)
        {
            findOptions.Where(Criteria.Not(Criteria.In(PbprappFields.IDTPAL_MP, options.ExcludedPalettes)));
        }

        // Returns one weight per batch number for the requested keys, with excluded palettes left
        // out through findOptions.
        var weighingsWeight = await manager.GetWeighingsForDockProfile(dal.Dal, options.Year, options.Center, batchesKeys, findOptions);
        foreach (KeyValuePair<string, decimal> w in weighingsWeight)
        {
            // The indexer expects every returned key to be one of the requested batch numbers.
            BatchAssignmentInfo batchStatus = batchesDict[w.Key];
            batchStatus.Usage ??= new BatchUsageInfo();
            // Palettes is created even though nothing is added here, so later code sees a list and
            // not null.
            batchStatus.Usage.Palettes ??= new List<PaletteAssignment>();
            batchStatus.Usage.WeighingAssignments += w.Value;
            // Continuing the example above, a weighing of 50 sets WeighingAssignments to 50 and
            // raises TotalAssignment from 200 to 250.
            batchStatus.Usage.TotalAssignment += w.Value;
        }
    }

    /// <summary>
    /// Runs one query per batch that has palette assignments, with no batching across batches.
    /// </summary>
    private async Task CompleteUsageInformations(IList<DockLineStatusInfo> statuses)
    {
        var paletteWeighingManager = ManagerFactory.GetManager<IPaletteWeighingManager>();
        foreach (var dockLine in statuses)
        {
            if (dockLine.Batches == null)
            {
                continue;
            }

            foreach (var batch in dockLine.Batches)
            {
                BatchUsageInfo? batchUsage = batch.Usage;
                IList<string>? paletteIdentifiers = batchUsage?.Palettes?.Select(x => x.PaletteIdentifier).ToList();
                // Batches with no usage, or with only weighing usage and an empty Palettes list,
                // keep their first and last assignment unset.
                if (paletteIdentifiers == null ||
                    paletteIdentifiers.Any() != true)
                {
                    continue;
                }
                
                FindOptions options = new FindOptions();
                options.Where(Criteria.In(PmcupalFields.IDTPAL_MP, paletteIdentifiers));

                (batchUsage.FirstAssignment, batchUsage.LastAssignment) =
                    await paletteWeighingManager.GetWeighingInstants(dal.Dal, options);
            }
        }
    }
}
