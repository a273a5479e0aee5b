/*
 * Moves quantities of palettes from one grape batch to another, then realigns the palettes'
 * weighing ventilation lines with the new batch assignments. Transfer locks the palettes'
 * assignment rows, validates the request and rewrites the rows of the origin and destination
 * batches. It also records a numbered transfer trace and a history entry per palette. It then runs
 * TransferWeighingVentilations, which compares each palette's assigned quantity per batch with its
 * ventilated net weight. Where they differ, it plans line moves from batches with surplus weight
 * to batches lacking weight and hands each source/destination pair to BatchTransferWorker.
 */
using CalreRex.Data.Entities;
using CalreRex.Data.Entities.Manager.Harvest.Weighing;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Entities.Model;
using CalreRex.Info.Business.Harvest.Batch;
using CalreRex.Info.Business.HarvestFollowUp.Dock.Validator;
using CalreRex.Info.Business.HarvestFollowUp.Palettes;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Common.Collections;
using Id.Common.Mediator;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Tools;
using Id.Common.Validation;
using BriroDor.Base;
using Microsoft.EntityFrameworkCore;
using CalreRex.Data.Base;
using CalreRex.Info.Business.Counter;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock;

public class PaletteBatchTransferWorker
{
    /// <summary>
    /// Only the inner Dal of this object is used for queries and writes; the object itself is
    /// passed to the validator, the trace, the history helper and the batch workers.
    /// </summary>
    private readonly IDalApports dal;
    private readonly IDalBase dalBase;
    private readonly IMediator mediator;

    public PaletteBatchTransferWorker(IDalApports dal, IDalBase dalBase, IMediator mediator)
    {
        this.dal = dal;
        this.dalBase = dalBase;
        this.mediator = mediator;
    }

    /// <summary>
    /// The palettes dictionary maps a palette id to the quantity moved off the origin batch.
    /// Validation runs before any write, so a rejected request throws DataValidationException and
    /// changes nothing.
    /// </summary>
    public async Task Transfer(GrapeBatchIdentifier source, GrapeBatchIdentifier destination, IDictionary<string, decimal> palettes)
    {
        var manager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();
        // This query filters only on year and palette id, so it returns the palettes' rows on
        // every batch; DoTransfer later keeps just the origin batch's rows.
        var options = new FindOptions().Where(Criteria.Equals(PpallotFields.ANNEEV_XX, source.Year)).And(Criteria.In(PpallotFields.IDTPAL_MP, palettes.Keys));
        var currentAssignments = await manager.GetQuery(dal.Dal, options).Lock().ToListAsync();

        PaletteBatchTransfer model = new()
        {
            OriginBatch = source,
            DestinationBatch = destination,
            Palettes = palettes,
            PalettesAssignments = currentAssignments
        };

        await ValidateTransfer(model);
        await DoTransfer(model);
        await TransferWeighingVentilations(source.Year, source.Center, palettes.Keys);
    }

    private async Task ValidateTransfer(PaletteBatchTransfer model)
    {
        PaletteBatchesTransferValidator validator = new PaletteBatchesTransferValidator(dal);
        ValidationResult result = new();
        var batchValidity = await validator.Validate(model, result);

        if(!batchValidity)
        {
            throw new DataValidationException(result);
        }
    }
    private async Task DoTransfer(PaletteBatchTransfer model)
    {
        GrapeBatchWorker batchWorker = new GrapeBatchWorker(dal, dalBase, null);
        GrapeBatchInfo sourceInfo = await batchWorker.GetByCode(GrapeBatchKey.FromGrapeBatchIdentifier(model.OriginBatch));
        GrapeBatchInfo destinationInfo = await batchWorker.GetByCode(GrapeBatchKey.FromGrapeBatchIdentifier(model.DestinationBatch));

        var manager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();

        var historyHelper = new ActionHistoryHelper(dal);
        TransferData transferTrace = TransferData.CreateNew(sourceInfo, destinationInfo);

        
        // Destination rows are read once before the loop. Each palette key occurs once in the
        // dictionary, so a row created in the loop is never looked up again.
        var currentOnDestination = await GetCurrentAssignments(model.DestinationBatch, model.Palettes.Keys);
        // One timestamp is shared by every row updated or created in this transfer.
        var instant = DateTime.Now;
        foreach (var transfer in model.Palettes)
        {
            // Takes the quantity off the palette's origin-batch rows first and throws if those
            // rows hold less than the amount moved.
            await RemoveAssignmentsBeforeTransfer(manager, model.PalettesAssignments.Where(a => a.NUMLOT_LO.Equals(model.OriginBatch.Number)).ToList(), transfer, instant);
            var assoc = currentOnDestination.FirstOrDefault(a => a.IDTPAL_MP.Equals(transfer.Key));
            if (assoc is not null)
            {
                // Quantities are stored as double, so the decimal amount is converted before being
                // added to the existing destination row.
                assoc.QTEPAL_PL += (double)transfer.Value;
                assoc.INSTAN_PL = instant;
                await manager.UpdateAsync(dal.Dal, assoc);
            }
            else
            {
                // No row yet links this palette to the destination batch, so a new one is created
                // with the moved quantity.
                ppallot association = new()
                {
                    ANNEEV_XX = model.DestinationBatch.Year,
                    CNTPES_XX = model.DestinationBatch.Center,
                    NUMLOT_LO = model.DestinationBatch.Number,
                    IDTPAL_MP = transfer.Key,
                    QTEPAL_PL = (double)transfer.Value,
                    INSTAN_PL = instant
                };
                await manager.CreateAsync(dal.Dal, association);
            }

            // Each palette adds one detail line to the trace and one history entry.
            transferTrace.AddDetail(transfer.Key, transfer.Value);

            await historyHelper.AddBatchTransfer(sourceInfo, destinationInfo, transfer.Key, transfer.Value);

        }

        // The trace is saved once, after the loop, so its number is drawn only when every palette
        // has been moved; an exception in the loop leaves no trace saved.
        await transferTrace.Save(dal);

    }

    /// <summary>
    /// Returns at once on an empty palette list; otherwise it only acts when NeedsTransferAsync
    /// finds a mismatch between assignments and ventilation lines.
    /// </summary>
    internal async Task TransferWeighingVentilations(string year, string center, IEnumerable<string> palettesId)
    {
        if(!palettesId.Any())
        {
            return;
        }

        var weighingVentilationManager = ManagerFactory.GetManager<IWeighingVentilationManager>();

        // Loads the weight lines of the given palettes for the year and center, limited to lines
        // whose TRCNSU_BP is 0.
        var allOptions = new FindOptions().Where(
            Criteria.Equals(PbprappFields.ANNEEV_XX, year))
            .And(Criteria.Equals(PbprappFields.CNTPES_XX, center))
            .And(Criteria.Equals(PbprappFields.TRCNSU_BP, 0))
            .And(Criteria.In(PbprappFields.IDTPAL_MP, palettesId));

        IList<WeightLineData>? ventilations = await weighingVentilationManager.GetWeighings(dal.Dal, null, allOptions, null)
            .ReadOnly()
            .ToListAsync();

        if (ventilations is not null && ventilations.Count > 0)
        {
            var palettesAssignmentManager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();

            var paletteAssignmentOptions = new FindOptions().Where(
                Criteria.Equals(PpallotFields.ANNEEV_XX, year))
                .And(Criteria.Equals(PpallotFields.CNTPES_XX, center))
                .And(Criteria.In(PpallotFields.IDTPAL_MP, palettesId));

            // Rows are grouped by palette and batch with their quantities summed, so several rows
            // for the same pair become one entry. PaletteBatch is a record, so value equality
            // makes it a usable dictionary key.
            var theAssignment = await palettesAssignmentManager.GetQuery(dal.Dal, paletteAssignmentOptions)
                .GroupBy(g => new PaletteBatch(g.IDTPAL_MP, g.NUMLOT_LO))
                .Select(g => new PaletteBatchAssignement(g.Key, g.Sum(x => (decimal)x.QTEPAL_PL)))
                .ToListAsync();

            IDictionary<PaletteBatch, decimal>? theAssignmentDict =
                theAssignment.ToDictionary(x => x.Association, x => x.Quantity);

            if (await NeedsTransferAsync(year, palettesId, theAssignmentDict, ventilations))
            {
                BatchTransferDefinition transfer = new BatchTransferDefinition(year, center);
                // All palettes feed one definition, so moves between the same two batches end up
                // in a single BatchTransferModel.
                foreach (var palette in palettesId)
                {
                    FillTransferDefinition(transfer, palette, theAssignmentDict, ventilations);
                }



                // One model per source/destination batch pair; each is run through
                // BatchTransferWorker in turn.
                var toTransfer = transfer.CreateTransferModels();

                BatchTransferWorker worker = new(dalBase, dal, this.mediator);

                foreach (BatchTransferModel item in toTransfer)
                {
                    await worker.Transfer(item);
                }
            }
        }
    }

    /// <summary>
    /// Returns true at the first palette that shows a mismatch; false only when every palette
    /// passes both checks.
    /// </summary>
    private async Task<bool> NeedsTransferAsync(string year,
        IEnumerable<string> palettesId,
        IDictionary<PaletteBatch, decimal> assignments,
        IList<WeightLineData> ventilations)
    {

        foreach (var palette in palettesId)
        {
            // The first check compares the quantity assigned to a batch with the net weight its
            // ventilation lines carry. For example, 400 assigned to batch B but 500 ventilated on
            // B returns true.
            foreach (var verif in assignments
                .Where(x => x.Key.PaletteId.Equals(palette)))
            {
                var theData = WeightInVentilations(ventilations, verif.Key);
                if (verif.Value < theData)
                {
                    return true;
                }
            }

            // Sums the palette's ventilated net weight over all batches, to compare with the
            // palette's own weighing.
            var totalInBills = ventilations.Where(v => v.Palette.IDTPAL_MP.Equals(palette)).Sum(v => (decimal)v.Ventilation.PDSNET_BP);
            var weighingWorker = new PaletteWeighingWorker(dal, null);
            var data = await weighingWorker.GetWeighingForPalette(year, palette);

            // The second check runs only when the palette's weighed net weight exactly equals its
            // ventilated total.
            if (data.NetWeight == totalInBills)
            {
                // Builds the palette's assignments keyed by PaletteBatch and its ventilated
                // weights summed per batch number. It returns true when Equals reports the two
                // dictionaries as different.
                var assignmentWeight = assignments.Where(x => x.Key.PaletteId.Equals(palette)).ToDictionary();
                var ventilationsWeight = ventilations.Where(v => v.Palette.IDTPAL_MP.Equals(palette))
                    .GroupBy(v => v.Ventilation.LOTPES_BP).ToDictionary(v => v.Key, v => v.Sum(x => (double)x.Ventilation.PDSNET_BP));

                if (!assignmentWeight.Equals(ventilationsWeight))
                {
                    return true;
                }
            }

        }

        return false;
    }

    /// <summary>
    /// Sums the net weight of the ventilation lines that belong to both the palette and the batch;
    /// no matching lines give 0.
    /// </summary>
    private decimal WeightInVentilations(IList<WeightLineData> ventilations, PaletteBatch association)
        => (decimal)ventilations.Where(l => l.Palette.IDTPAL_MP.Equals(association.PaletteId))
            .Where(l => l.Ventilation.LOTPES_BP.Equals(association.BatchNumber))
            .Sum(l => l.Ventilation.PDSNET_BP);

    /// <summary>
    /// Locks and returns the rows that already link the given palettes to this exact batch (year,
    /// center and number).
    /// </summary>
    private async Task<IList<ppallot>> GetCurrentAssignments(GrapeBatchIdentifier batch, ICollection<string> keys)
    {
        var manager = ManagerFactory.GetManager<IPaletteBatchAssignmentManager>();
        var options = new FindOptions().Where(Criteria.Equals(PpallotFields.ANNEEV_XX, batch.Year))
            .And(Criteria.Equals(PpallotFields.CNTPES_XX, batch.Center))
            .And(Criteria.Equals(PpallotFields.NUMLOT_LO, batch.Number))
            .And(Criteria.In(PpallotFields.IDTPAL_MP, keys));
        return await manager.GetQuery(dal.Dal, options).Lock().ToListAsync();
    }


    /// <summary>
    /// Takes transfer.Value off the palette's rows in currentAssignments. A matching row is deleted
    /// outright; otherwise rows are used largest first.
    /// </summary>
    private async Task RemoveAssignmentsBeforeTransfer(IPaletteBatchAssignmentManager manager, IList<ppallot> currentAssignments, KeyValuePair<string, decimal> transfer, DateTime instant)
    {
        var assignment = currentAssignments.FirstOrDefault(a => a.IDTPAL_MP.Equals(transfer.Key) && a.QTEPAL_PL.Equals(transfer.Value));
        if (assignment is not null)
        {
            //Dans ce cas simple, on supprime la relation
            await manager.DeleteAsync(dal.Dal, assignment);
            currentAssignments.Remove(assignment);
            return;
        }

        var toTransfer = transfer.Value;
        // Greedy pass. Example: moving 700 from rows of 500 and 300. The 500 row is not above 700,
        // so it is deleted and 200 remains. The 300 row exceeds 200, so it is cut to 100 and
        // updated, and the loop stops.
        var assignments = currentAssignments.Where(p => p.IDTPAL_MP.Equals(transfer.Key)).OrderByDescending(p => p.QTEPAL_PL).ToList();
        foreach (var association in assignments)
        {
            if ((decimal)association.QTEPAL_PL > toTransfer)
            {
                var left = (decimal)association.QTEPAL_PL - toTransfer;
                association.QTEPAL_PL = (double)left;
                association.INSTAN_PL = instant;
                await manager.UpdateAsync(dal.Dal, association);
                toTransfer = 0;
            }
            else
            {
                toTransfer -= (decimal)association.QTEPAL_PL;
                await manager.DeleteAsync(dal.Dal, association);
                currentAssignments.Remove(association);
            }

            if (toTransfer <= decimal.Zero)
            {
                break;
            }
        }
        // The palette's rows held less than the amount moved.
        if (toTransfer > decimal.Zero)
        {
            throw new InvalidOperationException("Failed to dispatch quantities to transfer");
        }

    }

    /// <summary>
    /// Summed quantity of one palette on one batch, projected by the grouping query.
    /// </summary>
    private record PaletteBatchAssignement(PaletteBatch Association, decimal Quantity);

    private record PaletteBatch(string PaletteId, string BatchNumber);

    /// <summary>
    /// Builds the transfer trace: one header for the batch pair plus one detail per palette,
    /// sharing the header id from IdGen.
    /// </summary>
    internal class TransferData
    {

        public IList<ppaltrd> Details { get; } = new List<ppaltrd>();

        public ppaltre Header { get; init; }

        internal static TransferData CreateNew(GrapeBatchInfo source, GrapeBatchInfo destination)
        {
            return new()
            {
                Header = new ppaltre()
                {
                    IDTTRE_TE = IdGen.GetId(),
                    ANNEEV_XX = source.Year,
                    ORICEN_TE = source.Center,
                    ORILOT_TE = source.Number,
                    DSTCEN_TE = destination.Center,
                    DSTLOT_TE = destination.Number,
                    QCREAT_XX = global::CalreRex.Common.Tools.Common.Utils.GetTrace()
                }
            };
        }

        internal void AddDetail(string paletteId, decimal weight)
        {
            this.Details.Add(new ppaltrd()
            {
                IDTTRE_TE = Header.IDTTRE_TE,
                IDTDET_TD = IdGen.GetId(),
                IDTPAL_MP = paletteId,
                QUANTI_TD = (double)weight
            });
        }

        internal async Task Save(IDalApports dal)
        {
            var counter = new CounterProvider(dal.Dal);
            // The trace number comes from a counter kept per year and origin center. A counter
            // value of 12 yields "T0012".
            var bid = (int)await counter.NextId(CounterKind.PalettesBatchTransfer, Header.ANNEEV_XX, Header.ORICEN_TE);
            Header.NUMTRS_TE = "T" + bid.ToString("0000");

            // The header is created before the details, whose rows carry its IDTTRE_TE.
            await ManagerFactory.GetManager<IPaletteBatchTransferHeaderManager>().CreateAsync(dal.Dal, Header, FlushMode.Flush);
            await ManagerFactory.GetManager<IPaletteBatchTransferDetailManager>().CreateAllAsync(dal.Dal, Details, FlushMode.Flush);

            await dal.Dal.FlushAsync();
        }
        
        
    }


    /// <summary>
    /// Collects planned ventilation-line moves grouped by source batch and destination batch within
    /// one year and center.
    /// </summary>
    internal class BatchTransferDefinition
    {
        private readonly string year;
        private readonly string center;

        private readonly IDictionary<BatchAssociation, IList<VentilationMove>> transfers;

        public BatchTransferDefinition(string year, string center)
        {
            this.year = year;

            this.center = center;
            this.transfers = new Dictionary<BatchAssociation, IList<VentilationMove>>();
        }

        internal void AddTransfer(pbpvent ventilation, string destinationBatch, decimal quantity)
        {
            // Moves to the same source/destination pair share one list, created on first use.
            this.transfers.GetOrAdd(new BatchAssociation(ventilation.LOTPES_BP, destinationBatch), () => new List<VentilationMove>()).Add(new(ventilation, quantity));
        }

        internal IList<BatchTransferModel> CreateTransferModels()
        {
            IList<BatchTransferModel> transfers = new List<BatchTransferModel>();
            foreach (var transfer in this.transfers)
            {
                var model = InitTransferModel(transfer.Key);

                foreach (var t in transfer.Value)
                {
                    // Each planned move becomes one line of the pair's model. NUMLIG_BP is read
                    // with int.Parse, which throws on text that is not an integer.
                    model.Lines.Add(new()
                    {
                        BillNumber = t.Ventilation.NUMERO_BP,
                        WeighingPaletteIdentifier = t.Ventilation.IDTAPP_BP,
                        LineType = t.Ventilation.TYPVTL_BP,
                        LineNumber = int.Parse(t.Ventilation.NUMLIG_BP),
                        Quantity = t.Quantity
                    });
                }

                transfers.Add(model);

            }

            return transfers;
        }



        private record BatchAssociation(string Source, string Destination);
        private record VentilationMove(pbpvent Ventilation, decimal Quantity);

        private BatchTransferModel InitTransferModel(BatchAssociation assoc)
        {
            BatchTransferModel model = new()
            {
                Source = new()
                {
                    Year = this.year,
                    Center = this.center,
                    Number = assoc.Source
                },
                Destination = new()
                {
                    Year = this.year,
                    Center = this.center,
                    Number = assoc.Destination
                },
                Lines = new List<WeighingLineTransfer>()
            };

            return model;
        }
    }

    
    /// <summary>
    /// Builds a per-batch balance for one palette: assigned quantity minus ventilated net weight.
    /// For example, with 600 assigned to A, 400 to B and 1000 ventilated on A, the balances are A =
    /// -400 and B = +400. This means 400 kilos of A's lines should move to B.
    /// </summary>
    private void FillTransferDefinition(
        BatchTransferDefinition transfer,
        string paletteId,
        IDictionary<PaletteBatch, decimal> assignments,
        IList<WeightLineData> ventilations)
    {
        IDictionary<string, decimal> toMove = new Dictionary<string, decimal>();
        foreach (var v in assignments.Where(a => a.Key.PaletteId == paletteId))
        {
            if (!toMove.ContainsKey(v.Key.BatchNumber))
            {
                toMove.Add(v.Key.BatchNumber, v.Value);
            }
            else
            {
                toMove[v.Key.BatchNumber] += v.Value;
            }
        }

        // A batch that has ventilated weight but no assignment starts at minus its weight, so all
        // of it counts as surplus.
        foreach (var v in ventilations.Where(v => v.Palette.IDTPAL_MP == paletteId).Select(v => v.Ventilation))
        {
            if (!toMove.ContainsKey(v.LOTPES_BP))
            {
                toMove.Add(v.LOTPES_BP, -(decimal)v.PDSNET_BP);
            }
            else
            {
                toMove[v.LOTPES_BP] -= (decimal)v.PDSNET_BP;
            }
        }

        TransferKilosFromVentilations(transfer, paletteId, ventilations, toMove);

    }

    /// <summary>
    /// Positive balances are batches lacking kilos, negative ones batches with surplus; lines of
    /// the surplus batches are split to cover each batch lacking kilos.
    /// </summary>
    private void TransferKilosFromVentilations(BatchTransferDefinition transfer, string paletteId, IList<WeightLineData> ventilations, IDictionary<string, decimal> toMove)
    {
        // Nothing to plan when every balance is already zero.
        if (!toMove.Any(x => x.Value != decimal.Zero))
        {
            return;
        }

        // Only lines of surplus batches for this palette may be moved.
        var lotsToTake = toMove.Where(x => x.Value < decimal.Zero).Select(x => x.Key).ToList();
        //On détermine les ventilations à travailler pour le couple groupage / lot à déplacer il suffit de prendre la première... et après on ventilera pour le reste si il y a besoin
        var availablesVentilations = ventilations.Where(v =>
                lotsToTake.Contains(v.Ventilation.LOTPES_BP)
                && v.Palette.IDTPAL_MP.Equals(paletteId))
            .Select(v => v.Ventilation).ToList();
        // The balances are copied with ToList because the loop changes toMove, and changing a
        // dictionary while enumerating it throws.
        foreach (var move in toMove.Where(x => x.Value > decimal.Zero).ToList())
        {
            //On essaie de trouver une ventilation qui a exactement le bon poids pour cette palette
            var exact = availablesVentilations.FirstOrDefault(v => (decimal)v.PDSNET_BP == move.Value && -toMove[v.LOTPES_BP] >= move.Value);
            if (exact is not null)
            {
                transfer.AddTransfer(exact, move.Key, move.Value);
                // The source surplus shrinks by the moved amount. The line's weight is set to 0 so
                // it is not reused; the move keeps its own quantity, so the model line is
                // unaffected.
                toMove[exact.LOTPES_BP] += move.Value;
                exact.PDSNET_BP = 0;
                continue; //on passe à la recherche de transfert suivante
            }

            var remaining = move.Value;
            // Otherwise lines still holding weight, from batches still in surplus, are split in
            // turn until the need is met.
            foreach (var availableVentilation in availablesVentilations.Where(v => v.PDSNET_BP > 0 && toMove[v.LOTPES_BP] < decimal.Zero))
            {
                // The take is bounded by the line's weight, the batch's surplus and the remaining
                // need. For example, a 300 line on a batch with 400 surplus and 350 needed gives
                // 300.
                var take = Math.Min(Math.Min((decimal)availableVentilation.PDSNET_BP, -toMove[availableVentilation.LOTPES_BP]), remaining);
                transfer.AddTransfer(availableVentilation, move.Key, take);
                availableVentilation.PDSNET_BP -= (double)take;
                toMove[availableVentilation.LOTPES_BP] += take;
                remaining -= take;
                if (remaining <= decimal.Zero)
                {
                    remaining = 0;
                    break;
                }
            }

            // Sources give only their surplus. When kilos are still missing because the surplus is
            // used up while source lines still hold them for their own assignments, that part is
            // left unmoved. The method throws only when the source lines cannot hold the need.
            if (remaining != decimal.Zero && availablesVentilations.Sum(v => (decimal)v.PDSNET_BP) < remaining)
            {
                throw new InvalidOperationException("Failed to transfer, cannot detect lines to move");
            }

        }
    }

}
