/*
 * Records palette and batch actions in an action history. Each public method builds an
 * ActionHistoryInfo from the batch identity (year, center, number) and its dock line. It stamps
 * the record with the current user code and local time, tags it with one action type, and hands it
 * to a new ActionHistoryWorker over the shared data access object. Transfers also store the
 * palette, destination batch number and center, and kilos; assignments store palette and kilos;
 * unassignments store only the palette. Nothing is read back or checked here.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Model.Harvest;
using CalreRex.Info.Model.HarvestFollowUp;
using Id.Security.Base;
using Id.Service.Base;

namespace CalreRex.Info.Business.HarvestFollowUp.Dock
{
    public sealed class ActionHistoryHelper
    {
        /// <summary>
        /// Data access passed to every ActionHistoryWorker this helper creates; the helper keeps no
        /// other state between calls.
        /// </summary>
        private readonly IDalApports dal;

        public ActionHistoryHelper(IDalApports dal)
        {
            this.dal = dal;
        }

        public async Task AddBatchCreation(GrapeBatchInfo batch)
        {
            // Creation, modification and release lines carry only batch identity, dock line, user
            // and time, so palette, destination and kilos stay unset.
            var history = new ActionHistoryInfo
            {
                Batch = new GrapeBatchIdentifier
                {
                    Year = batch.Year,
                    Center = batch.Center,
                    Number = batch.Number
                },
                DockLine = batch.DockLineNumber, 
                User = this.GetUserCode(),
                ActionIntant = DateTime.Now,
                ActionType = PaletteBatchActionType.BatchCreation
            };

            await this.CreateHistoryLine(history);
        }

        public async Task AddBatchModification(GrapeBatchInfo batch)
        {
            var history = new ActionHistoryInfo()
            {
                Batch = new GrapeBatchIdentifier
                {
                    Year = batch.Year,
                    Center = batch.Center,
                    Number = batch.Number,
                },
                DockLine = batch.DockLineNumber,
                User = this.GetUserCode(),
                ActionIntant = DateTime.Now,
                ActionType = PaletteBatchActionType.BatchModification
            };

            await this.CreateHistoryLine(history);
        }

        /// <summary>
        /// Overload that only takes the palette's Identifier and delegates to the string version
        /// below.
        /// </summary>
        public async Task AddBatchTransfer(GrapeBatchInfo origin, GrapeBatchInfo destination, PaletteInfo palette, decimal kilos)
        {
            await this.AddBatchTransfer(origin, destination, palette.Identifier, kilos);
        }

        public async Task AddBatchTransfer(GrapeBatchInfo origin, GrapeBatchInfo destination, string paletteId, decimal kilos)
        {
            // The line is filed under the origin batch and its dock line; the destination is kept
            // as number and center only, without its year.
            var history = new ActionHistoryInfo()
            {
                Batch = new GrapeBatchIdentifier
                {
                    Year = origin.Year,
                    Center = origin.Center,
                    Number = origin.Number,
                },
                DockLine = origin.DockLineNumber,
                PaletteIdentifier = paletteId, 
                DestinationBatch = destination.Number,
                DestinationCenter = destination.Center,
                Kilos = kilos,
                User = this.GetUserCode(),
                ActionIntant = DateTime.Now,
                ActionType = PaletteBatchActionType.PaletteTransfer
            };

            await this.CreateHistoryLine(history);
        }

        /// <summary>
        /// Kilos is stored as passed by the caller, with no check against the palette's weight.
        /// </summary>
        public async Task AddAssignment(GrapeBatchInfo batch, PaletteInfo palette, decimal kilos)
        {
            var history = new ActionHistoryInfo
            {
                Batch = new GrapeBatchIdentifier
                {
                    Year = batch.Year,
                    Center = batch.Center,
                    Number = batch.Number
                },
                DockLine = batch.DockLineNumber,
                PaletteIdentifier = palette.Identifier, 
                Kilos = kilos,
                User = this.GetUserCode(),
                ActionIntant = DateTime.Now,
                ActionType = PaletteBatchActionType.PaletteAssignment
            };

            await this.CreateHistoryLine(history);
        }

        /// <summary>
        /// Unassignment records the palette but no kilos, unlike AddAssignment.
        /// </summary>
        public async Task RemoveAssignment(GrapeBatchInfo batch, PaletteInfo palette)
        {
            var history = new ActionHistoryInfo
            {
                Batch = new GrapeBatchIdentifier
                {
                    Year = batch.Year,
                    Center = batch.Center,
                    Number = batch.Number
                },
                DockLine = batch.DockLineNumber,
                PaletteIdentifier = palette.Identifier,
                User = this.GetUserCode(),
                ActionIntant = DateTime.Now,
                ActionType = PaletteBatchActionType.PaletteDesassignment
            };

            await this.CreateHistoryLine(history);
        }

        public async Task AddBatchRelease(GrapeBatchInfo batch)
        {
            var history = new ActionHistoryInfo()
            {
                Batch = new GrapeBatchIdentifier
                {
                    Year = batch.Year,
                    Center = batch.Center,
                    Number = batch.Number
                },
                DockLine = batch.DockLineNumber,
                User = this.GetUserCode(),
                ActionIntant = DateTime.Now,
                ActionType = PaletteBatchActionType.DockLineRelease
            };

            await this.CreateHistoryLine(history);
        }

        /// <summary>
        /// A fresh worker is built per line; awaiting it means callers finish only after Create
        /// completes and see any exception it throws.
        /// </summary>
        private async Task CreateHistoryLine(ActionHistoryInfo history)
        {
            await new ActionHistoryWorker(this.dal).Create(history);
        }

        /// <summary>
        /// Read at call time from the current login context and stored as given, even when null.
        /// </summary>
        private string? GetUserCode()
        {
            return LoginValidation.GetCurrentUserCode();
        }
    }
}
