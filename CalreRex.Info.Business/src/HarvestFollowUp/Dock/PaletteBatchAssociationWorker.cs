/*
 * Keeps the links between a palette and grape batches, each with a quantity, as ppallot rows keyed
 * by year, center, batch number and palette identifier. SetAssociations compares the requested
 * links with the stored ones, deletes rows that were dropped or changed, and passes what is left
 * to AddAssociation. AddAssociation validates, records history, inserts rows, refreshes batch
 * delivery data, transfers weighing ventilations and submits a batch announcement. The delete
 * methods validate first, remove rows and then refresh delivery data. GetPalettesAssociations
 * lists links grouped by palette, adds unlinked palettes with status "PES", and attaches their
 * weighing bill usages.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Harvest.Batch;
using CalreRex.Info.Business.Harvest.BatchAnnouncement;
using CalreRex.Info.Business.HarvestFollowUp.Dock.Validator;
using CalreRex.Info.Business.HarvestFollowUp.Palettes;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Model.HarvestFollowUp;
using CalreRex.Info.Model.HarvestFollowUp.Dock;
using Id.Common.Mediator;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Validation;
using BriroDor.Base;
using Id.Service.Base;
using Id.Security.Base;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock;

public class PaletteBatchAssociationWorker
{
    private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

    private readonly IDalApports dal;
    private readonly Data.Base.IDalBase dalBase;
    private readonly IMediator mediator;

    public PaletteBatchAssociationWorker(IDalApports dal, Data.Base.IDalBase dalBase, IMediator mediator)
    {
        this.dal = dal;
        this.dalBase = dalBase;
        this.mediator = mediator;
    }

    /// <summary>
    /// Changes the caller's dictionary: entries already stored with the same quantity are removed
    /// from it, so on return it holds only the new or changed links. The dictionary must therefore
    /// accept Remove.
    /// </summary>
    public async Task SetAssociations(PaletteInfo palette, IDictionary<GrapeBatchIdentifier, decimal> associations)
    {
        var modelManager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();
        // Only the palette's year and identifier filter here, so links of this palette in any
        // center are compared.
        var existingAssignments = await modelManager.GetQuery(dal.Dal).Where(a => a.ANNEEV_XX.Equals(palette.Year) && a.IDTPAL_MP.Equals(palette.Identifier)).ToListAsync();
        var toDelete = new List<ppallot>();
        foreach (var assignment in existingAssignments)
        {
            var association = associations.FirstOrDefault(b => b.Key.Year.Equals(assignment.ANNEEV_XX) && b.Key.Center.Equals(assignment.CNTPES_XX) && b.Key.Number.Equals(assignment.NUMLOT_LO));
            // FirstOrDefault returns the default pair (null key, zero value) when nothing matches,
            // so this comparison means the stored link is no longer requested.
            if (association.Equals(default(KeyValuePair<GrapeBatchIdentifier, decimal>)))
            {
                toDelete.Add(assignment);
                continue;
            }
            // A changed quantity is handled as delete then insert: for example, stored 120 and
            // requested 150 deletes the row and leaves the entry in the dictionary, so it is
            // reinserted with 150.
            if (association.Value != (decimal)assignment.QTEPAL_PL)
            {
                toDelete.Add(assignment);
                continue;
            }
            // The KeyValuePair overload removes the entry only when both key and value match,
            // which holds here because the quantities were just found equal.
            associations.Remove(association);
        }
        // Deleting before inserting keeps a changed link from existing twice, under its old and
        // its new quantity.
        await modelManager.DeleteAllAsync(dal.Dal, toDelete);
        var deliveryHelper = new GrapeBatchHelper(dal);
        // Grouped by center because deleted rows carry their own center, while AddAssociation
        // refreshes only the palette's arrival center.
        foreach (var group in toDelete.GroupBy(a => a.CNTPES_XX))
        {
            await deliveryHelper.UpdateDeliveryData(palette.Year, group.Key, group.Select(a => a.NUMLOT_LO).ToList());
        }
        // When nothing is new or changed, no validation, further delivery refresh or announcement happens.
        if (associations.Any())
        {
            await AddAssociation(palette, associations);
        }
    }

    public async Task AddAssociation(PaletteInfo palette, IDictionary<GrapeBatchIdentifier, decimal> associations)
    {
        // Validation runs before any write; on failure DataValidationException is thrown and
        // nothing is inserted.
        await ValidateAssociation(palette, associations);
        var batchWorker = new GrapeBatchWorker(dal, dalBase, null);
        var historyHelper = new ActionHistoryHelper(dal);
        var modelManager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();
        // One timestamp is shared by every row of this call, so rows added together sort by
        // NUMENR_XX in GetPalettesAssociations.
        var instant = DateTime.Now;
        var links = new List<ppallot>();
        foreach (var assoc in associations)
        {
            links.Add(new ppallot
            {
                ANNEEV_XX = assoc.Key.Year,
                CNTPES_XX = assoc.Key.Center,
                NUMLOT_LO = assoc.Key.Number,
                IDTPAL_MP = palette.Identifier,
                QTEPAL_PL = (double)assoc.Value,
                INSTAN_PL = instant
            });

            // The full batch is loaded once per link so that the history entry is written before
            // the rows are created in bulk.
            var batch = await batchWorker.GetByCode(GrapeBatchKey.FromGrapeBatchIdentifier(assoc.Key));
            await historyHelper.AddAssignment(batch, palette, assoc.Value);
        }
        await modelManager.CreateAllAsync(dal.Dal, links);

        var worker = new GrapeBatchHelper(dal);
        // Refreshes by batch number in the palette's arrival center, not in each batch key's own
        // center.
        await worker.UpdateDeliveryData(palette.Year, palette.ArrivalCenter, associations.Select(a => a.Key.Number).ToList());

        var transferWorker = new PaletteBatchTransferWorker(dal, dalBase, mediator);
        await transferWorker.TransferWeighingVentilations(palette.Year, palette.ArrivalCenter, [palette.Identifier]);

        // Notification maintenance apports
        try
        {
            // Only BatchAnnouncementException is caught and logged at Info level, so other
            // failures propagate although the links are already saved.
            var notificationModel = await CreateAnnouncementModel(palette, links);
            var notificationWorker = new BatchAnnouncementWorker(dal, mediator);
            await notificationWorker.SubmitAnnouncement(notificationModel);
        }
        catch (BatchAnnouncementException exc)
        {
            Logger.Info(exc, "Error when sending notification");
        }
    }

    /// <summary>
    /// Splits the weighed crate count among the linked batches in proportion to quantity over net
    /// weight. Example: 10 crates, net weight 300 and links of 100 and 200 give round(3.33)=3 and
    /// round(6.67)=7, totalling 10.
    /// </summary>
    private async Task<BatchAnnouncementModel> CreateAnnouncementModel(PaletteInfo palette, IList<ppallot> links)
    {
        var result = new BatchAnnouncementModel
        {
            User = LoginValidation.GetCurrentUserCode(),
            Center = palette.ArrivalCenter,
            PaletteId = palette.ExternalCode,
            CratesCount = (int)palette.CratesCount,
            WeighingMachine = null,
            Associations = new List<BatchAnnouncementModel.AnnouncementAssociation>()
        };

        var modelManager = new PaletteWeighingWorker(dal, null);
        // The weighing supplies both the crate total and the net weight used as the denominator
        // below.
        var weighing = (PaletteWeighingHeaderInfo)await modelManager.GetWeighingForPalette(palette.Year, palette.Identifier);

        int totalCrates = 0;
        foreach (var link in links)
        {
            var association = new BatchAnnouncementModel.AnnouncementAssociation
            {
                Batch = link.NUMLOT_LO,
                CratesCount = (int)Math.Round(((decimal)weighing.CratesCount) * ((decimal)link.QTEPAL_PL / weighing.NetWeight), 0)
            };
            totalCrates += association.CratesCount;
            result.Associations.Add(association);
        }
        if (totalCrates != weighing.CratesCount)
        {
            // The rounding gap is corrected only when the links cover the whole net weight
            // exactly. Example: three links of 100 on 300 and 10 crates give 3+3+3=9, so one crate
            // is added to the largest share, giving 4, 3 and 3. Partial assignments keep their
            // rounded values.
            if (weighing.NetWeight.Equals(links.Sum(l => (decimal)l.QTEPAL_PL)))
            {
                // MaxBy returns the first of equal maxima, and null when there are no links.
                var refer = result.Associations.MaxBy(x => x.CratesCount);
                if (refer is not null)
                {
                    refer.CratesCount += weighing.CratesCount - totalCrates;
                }
            }
        }
        return result;
    }

    private async Task ValidateAssociation(PaletteInfo palette, IDictionary<GrapeBatchIdentifier, decimal> associations)
    {
        // The validator receives the palette and requested links together and fills valRes with
        // every problem found.
        var obj = new PaletteBatchAssociation
        {
            Palette = palette,
            Associations = associations
        };
        var validator = new PaletteBatchesAssociationValidator(dal);
        var valRes = new ValidationResult();
        if (!await validator.Validate(obj, valRes))
        {
            throw new DataValidationException(valRes);
        }
    }

    /// <summary>
    /// Removes every link of the palette in its arrival center. Unlike the single-batch overload,
    /// it writes no history entries.
    /// </summary>
    public async Task DeleteAssociations(PaletteInfo palette)
    {
        await ValidateAssociationsDeletion(palette);

        var modelManager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();
        var findOptions = new FindOptions();
        findOptions
            .Where(Criteria.Equals(PpallotFields.ANNEEV_XX, palette.Year))
            .And(Criteria.Equals(PpallotFields.CNTPES_XX, palette.ArrivalCenter))
            .And(Criteria.Equals(PpallotFields.IDTPAL_MP, palette.Identifier));
        // Batch numbers are read before the delete, using the same criteria, so their delivery
        // data can still be refreshed afterwards.
        var batches = await modelManager.GetQuery(dal.Dal, findOptions).Select(a => a.NUMLOT_LO).ToListAsync();
        await modelManager.DeleteAllAsync(dal.Dal, findOptions);

        if (batches.Any())
        {
            var worker = new GrapeBatchHelper(dal);
            await worker.UpdateDeliveryData(palette.Year, palette.ArrivalCenter, batches);
        }
    }

    /// <summary>
    /// Filters on the batch's own year and center plus the palette identifier, then records the
    /// removal in the batch history.
    /// </summary>
    public async Task DeleteAssociations(PaletteInfo palette, GrapeBatchIdentifier batch)
    {
        await ValidateAssociationsDeletion(palette, batch);

        var modelManager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();
        var findOptions = new FindOptions();
        findOptions
            .Where(Criteria.Equals(PpallotFields.ANNEEV_XX, batch.Year))
            .And(Criteria.Equals(PpallotFields.CNTPES_XX, batch.Center))
            .And(Criteria.Equals(PpallotFields.NUMLOT_LO, batch.Number))
            .And(Criteria.Equals(PpallotFields.IDTPAL_MP, palette.Identifier));

        await modelManager.DeleteAllAsync(dal.Dal, findOptions);

        var batchWorker = new GrapeBatchWorker(dal, dalBase, null);
        var fullBatch = await batchWorker.GetByCode(GrapeBatchKey.FromGrapeBatchIdentifier(batch));
        var historyHelper = new ActionHistoryHelper(dal);
        await historyHelper.RemoveAssignment(fullBatch, palette);

        var worker = new GrapeBatchHelper(dal);
        // Runs even if no row matched the criteria.
        await worker.UpdateDeliveryData(batch.Year, batch.Center, new List<string>(1) { batch.Number });
    }

    /// <summary>
    /// A null batch asks the validator about removing all of the palette's links.
    /// </summary>
    private async Task ValidateAssociationsDeletion(PaletteInfo palette, GrapeBatchIdentifier batch = null)
    {
        var obj = new PaletteBatchAssociationDeletion
        {
            Palette = palette,
            Batch = batch
        };
        var validator = new PaletteBatchesAssociationDeletionValidator(dal);
        var valRes = new ValidationResult();
        if (!await validator.Validate(obj, valRes))
        {
            throw new DataValidationException(valRes);
        }
    }

    /// <summary>
    /// Palettes come out in the order of their first link (by INSTAN_PL, then NUMENR_XX), followed
    /// by unlinked "PES" palettes. A null or empty paletteId lists every palette of the year and
    /// center.
    /// </summary>
    public async Task<IList<PaletteBatchAssociationInfo>> GetPalettesAssociations(string year, string center, string paletteId)
    {
        var modelManager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();
        var query = modelManager.GetQuery(dal.Dal)
            .Where(p => p.ANNEEV_XX.Equals(year) && p.CNTPES_XX.Equals(center));
        if (!string.IsNullOrEmpty(paletteId))
        {
            query = query.Where(p => p.IDTPAL_MP.Equals(paletteId));
        }
        query = query.OrderBy(p => p.INSTAN_PL).ThenByAsc(p => p.NUMENR_XX);
        var list1 = await query.ReadOnly().ToListAsync();
        var paletteDicts = new Dictionary<string, PaletteBatchAssociationInfo>();
        var result = new List<PaletteBatchAssociationInfo>();
        foreach (var p in list1)
        {
            // The dictionary finds a palette's entry, and the result list keeps the order palettes
            // were first seen.
            if (!paletteDicts.TryGetValue(p.IDTPAL_MP, out var paletteInfo))
            {
                paletteInfo = new PaletteBatchAssociationInfo
                {
                    PaletteId = p.IDTPAL_MP,
                    Batches = new List<PaletteBatchAssociationInfo.BatchAssociation>()
                };
                result.Add(paletteInfo);
                paletteDicts.Add(p.IDTPAL_MP, paletteInfo);
            }
            paletteInfo.Batches.Add(new PaletteBatchAssociationInfo.BatchAssociation
            {
                Batch = new GrapeBatchIdentifier
                {
                    Year = p.ANNEEV_XX,
                    Center = p.CNTPES_XX,
                    Number = p.NUMLOT_LO
                },
                Quantity = (decimal)p.QTEPAL_PL,
                Assignment = p.INSTAN_PL.Equals(DateTime.MinValue) ? null : p.INSTAN_PL
            });
        }
        var paletteManager = ManagerFactory.GetManager<IPaletteManager>();

        var query2 = paletteManager.GetQuery(dal.Dal)
            .Where(p => p.ANNEEV_XX.Equals(year) && p.CENARR_MP.Equals(center));
        if (!string.IsNullOrEmpty(paletteId))
        {
            query2 = query2.Where(p => p.IDTPAL_MP.Equals(paletteId));
        }
        // Only palettes without links are filtered by this status; palettes that have links are
        // listed whatever their status.
        query2 = query2.Where(p => p.ETACRT_MP == "PES");
        var list2 = await query2.Select(p => p.IDTPAL_MP).ToListAsync();
        foreach (var p in list2)
        {
            if (!paletteDicts.ContainsKey(p))
            {
                result.Add(new PaletteBatchAssociationInfo
                {
                    PaletteId = p,
                    Batches = new List<PaletteBatchAssociationInfo.BatchAssociation>()
                });
            }
        }
        // Fills WeighingBills on the listed entries in place.
        await GetPalettesWeighingBillUsages(result);
        return result;
    }

    /// <summary>
    /// Holds one grouped row: a palette's net weight summed per center and weighing bill number.
    /// </summary>
    private record PaletteUsage(string PaletteId, string Center, string WeighingBillNumber, decimal Weight);

    private async Task GetPalettesWeighingBillUsages(IList<PaletteBatchAssociationInfo> palettes)
    {
        var paletteIds = palettes.Select(p => p.PaletteId).ToList();
        var modelManager = ManagerFactory.GetManager<IWeighingPaletteManager>();
        // Only rows with TRCNSU_BP equal to 0 count toward a palette's usage.
        var query = modelManager.GetQuery(dal.Dal)
            .Where(p => paletteIds.Contains(p.IDTPAL_MP))
            .Where(p => p.TRCNSU_BP == 0);
        var queryFinal = query.GroupBy(p => new { p.IDTPAL_MP, p.CNTPES_XX, p.NUMERO_BP })
           .Select(p => new PaletteUsage(p.Key.IDTPAL_MP, p.Key.CNTPES_XX, p.Key.NUMERO_BP, p.Sum(x => (decimal)x.PDSNET_BP)));

        // The lookup gathers each palette's bills, so one palette can have several bills across
        // centers.
        var associations = (await queryFinal.ToListAsync()).ToLookup(p => p.PaletteId, p => new PaletteBatchAssociationInfo.WeighingBillAssociation
        {
            Center = p.Center,
            WeighingBillNumber = p.WeighingBillNumber,
            Weight = p.Weight
        });

        foreach (var palette in palettes)
        {
            // Palettes without any usage keep their WeighingBills value as it was, rather than
            // getting an empty list.
            if (associations.Contains(palette.PaletteId))
            {
                palette.WeighingBills = associations[palette.PaletteId].ToList();
            }
        }
    }
}
