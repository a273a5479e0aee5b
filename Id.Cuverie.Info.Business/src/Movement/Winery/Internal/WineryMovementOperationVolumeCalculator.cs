/*
 * Works out the running volume of each tank through a winery movement, and the total volume the
 * movement carries. ComputeVolumes walks the operations in order and applies each operation's gap
 * lines before its source and destination lines. It writes final volumes back onto the line
 * objects. A shared ComputationContext holds each tank's running volume, keyed by tank code, so
 * every later line starts from the volume the earlier lines left. A tank's starting volume is
 * loaded from its history up to the movement's date on first use.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Movement;
using Id.Cuverie.Info.Business.Movement.Winery;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Info.Business.WineTank;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Winery;
using Id.Cuverie.Model.WineTank;
using BriroDor.Base;

namespace Id.Cuverie.Info.Business.Movement.Winery.Internal
{
    internal class WineryMovementOperationVolumeCalculator
    {

        private readonly IDalCuverie dal;

        public WineryMovementOperationVolumeCalculator(IDalCuverie dal)
        {
            this.dal = dal;
        }

        /// <summary>
        /// Resets the movement total, then adds up each operation's Volume; a null operation list
        /// gives a total of zero. A new context is built on each call, so running volumes never
        /// carry over from one call to the next.
        /// </summary>
        public async Task ComputeVolumes(WineryMovementInfo movement)
        {
            var context = await CreateContext(movement);
            movement.Volume = 0.0M;

            foreach (var operation in movement.Operations ?? [])
            {
                // Gaps are applied first, so the operation lines below start from the volume after
                // losses or gains.
                await ComputeFinalVolumesOnGapLines(context, operation);
                await ComputeVolumesOnOperationLines(context, operation);
                movement.Volume += operation.Volume;
            }
        }


        private async Task ComputeFinalVolumesOnGapLines(ComputationContext context, WineryMovementOperationInfo operation)
        {
            // A null or empty gap list leaves the tanks untouched.
            if ((operation.Gaps?.Count ?? 0) == 0) return;
            foreach (var gap in operation.Gaps)
            {
                await ComputeTankVolumes(context, gap);
            }
        }

        private async Task ComputeVolumesOnOperationLines(ComputationContext context, WineryMovementOperationInfo operation)
        {
            // Each case sets the operation's Volume, then debits source tanks (Origin) and credits
            // destination tanks (Destination). A type not listed here moves no tank, but the
            // operation's existing Volume is still added to the movement total.
            switch (operation.OperationObject.Type)
            {
                case OperationType.TankTransfer:
                    // The destination's volume is used when there is a destination; otherwise the
                    // source's; otherwise 0.
                    operation.Volume = operation.Destination?.GetOperationVolume() ?? operation.Source?.GetOperationVolume() ?? 0;
                    if (operation.Source == null)
                    {
                        await ComputeTankVolumes(context, operation.Destination, OriginDestination.Destination);
                    }
                    else if (operation.Destination == null)
                    {
                        await ComputeTankVolumes(context, operation.Source, OriginDestination.Origin);
                    }
                    else if (operation.Source is SingleTankEndingInfo singleSource && operation.Destination is MultipleTanksEndingInfo multipleDestination)
                    {
                        // One source feeding several tanks: the source is debited once per
                        // destination tank, by that tank's transferred volume. For example, a
                        // source at 1000 feeding 300 and 200 records 700, then 500, and ends at
                        // 500. The destinations are credited afterwards.
                        await SplitVolumes(context, singleSource, multipleDestination, OriginDestination.Origin);
                        await ComputeTankVolumes(context, operation.Destination, OriginDestination.Destination);
                    }
                    else if (operation.Source is MultipleTanksEndingInfo multipleSource && operation.Destination is SingleTankEndingInfo singleDest)
                    {
                        // Several sources into one tank: the sources are debited first, then the
                        // single destination is credited with each source tank's transferred
                        // volume in turn.
                        await ComputeTankVolumes(context, operation.Source!, OriginDestination.Origin);
                        await SplitVolumes(context, singleDest, multipleSource, OriginDestination.Destination);
                    }
                    else
                    {
                        // Other pairings, such as a single tank to a single tank, debit and credit
                        // each side by its own transferred volumes.
                        await ComputeTankVolumes(context, operation.Source, OriginDestination.Origin);
                        await ComputeTankVolumes(context, operation.Destination, OriginDestination.Destination);
                    }
                    break;

                case OperationType.DryProductAddition:
                    operation.Volume = operation.Destination!.GetOperationVolume();
                    // An addition is applied as a destination, so its transferred volume is added
                    // to the destination tanks.
                    await ComputeTankVolumes(context, operation.Destination, OriginDestination.Destination);
                    break;

                case OperationType.LiquidProductAddition:
                    operation.Volume = operation.Destination!.GetOperationVolume();
                    // The source here may be a product line; it only moves a tank when it names
                    // one.
                    await ComputeTankVolumes(context, operation.Source, OriginDestination.Origin);
                    await ComputeTankVolumes(context, operation.Destination, OriginDestination.Destination);
                    break;

                case OperationType.Bottling:
                    // Bottling only debits the source; nothing is credited.
                    operation.Volume = operation.Source!.GetOperationVolume();
                    await ComputeTankVolumes(context, operation.Source, OriginDestination.Origin);
                    break;

                case OperationType.OnTank:
                    // On-tank operations likewise only debit the source.
                    operation.Volume = operation.Source!.GetOperationVolume();
                    await ComputeTankVolumes(context, operation.Source, OriginDestination.Origin);
                    break;
            }
        }

        #region Encapsulation du contexte

        private async Task<ComputationContext> CreateContext(WineryMovementInfo movement)
        {
            // Parameters are read per tenant; WithNonValidVolumes decides whether starting volumes
            // include non-valid movements.
            ApplicationParameters parameters = ParametersHandler.GetInstance(dal.Tenant);
            return new ComputationContext
            {
                InformationsProvider = new WineTankInformationsProvider(dal),
                MaxDateTime = GetMaxDateTime(movement),
                ExcludedMovements = GetExcludedMovements(movement),
                WithNonValidVolumes = await parameters.WithNonValidVolumes()
            };
        }

        private IList<string> GetExcludedMovements(WineryMovementInfo movement)
        {
            // Returns null when the movement has no number. Otherwise the movement's own number is
            // passed as the list of movements to exclude when tank history is read.
            if (string.IsNullOrEmpty(movement.MovementNumber)) return null;
            return new List<string> { movement.MovementNumber };
        }

        private DateTime GetMaxDateTime(WineryMovementInfo movement)
        {
            // A non-valid movement reads tank history up to its planned instant, which must then
            // be set; a valid movement reads up to its movement instant.
            if (!movement.Valid) return movement.PlannedInstant!.Value;
            return movement.MovementInstant;
        }

        /// <summary>
        /// Encapsule les différentes variables utilisées lors du calcul des volumes
        /// </summary>
        private class ComputationContext
        {
            /// <summary>
            /// Cache of tank history per tank code, filled the first time a code is read.
            /// </summary>
            public IDictionary<string, WineTankInformations> TankInformations { get; } = new Dictionary<string, WineTankInformations>();
            /// <summary>
            /// Running volume per tank code. Every debit, credit or gap writes here, so later lines
            /// build on it.
            /// </summary>
            public IDictionary<string, decimal> CurrentVolumes { get;} = new Dictionary<string, decimal>();
            public required WineTankInformationsProvider InformationsProvider { get; init; }
            public required DateTime MaxDateTime { get; init; }
            public IList<string> ExcludedMovements { get; init; }
            public required bool WithNonValidVolumes { get; init; }
        }
        #endregion

        #region Calcul des volumes

        private async Task ComputeTankVolumes(ComputationContext context, WineryMovementOperationEndingInfo source, OriginDestination od)
        {
            // A single tank, each of several tanks, or a product line that names a tank is moved
            // by its transferred volume. Lines without volume only get their current volume
            // recorded. Any other line type is ignored.
            if (source is SingleTankEndingInfo singleSource)
            {
                await ComputeTankFinalVolume(context, singleSource.Tank, od);
            }
            else if (source is MultipleTanksEndingInfo multipleSource)
            {
                foreach (var tank in multipleSource.Tanks)
                {
                    await ComputeTankFinalVolume(context, tank, od);
                }
            }
            else if (source is ProductEndingInfo product)
            {
                if (!string.IsNullOrEmpty(product.Tank)) // Consommation pour un circuit hors stock
                {
                    // A product line is always debited; no OriginDestination is passed here.
                    await ComputeTankFinalVolume(context, product);
                }
            }
            else if (source is MultipleTanksWithoutVolumeEndingInfo multipleTanksWithoutVol)
            {
                foreach (var tank in multipleTanksWithoutVol.Tanks)
                {
                    await ComputeTankFinalVolume(context, tank);
                }
            }
        }

        private async Task ComputeTankFinalVolume(ComputationContext context, TankEndingInfo tank, OriginDestination od)
        {
            decimal currentVolume = await GetCurrentVolume(context, tank.Tank)!;
            // Origin debits the tank and Destination credits it.
            if (od == OriginDestination.Origin) currentVolume -= tank.TransferedVolume;
            else currentVolume += tank.TransferedVolume;
            tank.FinalVolume = currentVolume;
            // Every change is appended, so a tank touched several times in one movement keeps each
            // step.
            tank.IntermediateFinalVolumes ??= new List<decimal>();
            tank.IntermediateFinalVolumes.Add(currentVolume);
            context.CurrentVolumes[tank.Tank] = currentVolume;
        }

        private async Task ComputeTankVolumes(ComputationContext context, WineryMovementOperationGapInfo gap)
        {
            decimal currentVolume = await GetCurrentVolume(context, gap.Tank)!;
            // A Loss lowers the volume; any other gap kind raises it. Gaps keep no list of
            // intermediate volumes.
            if (gap.Kind == GapKind.Loss) currentVolume -= gap.GapVolume;
            else currentVolume += gap.GapVolume;
            gap.FinalVolume = currentVolume;
            context.CurrentVolumes[gap.Tank] = currentVolume;
        }

        private async Task ComputeTankFinalVolume(ComputationContext context, TankWithoutVolumeEndingInfo tank)
        {
            // Only records the volume at this point of the movement; the running volume stays as
            // it is.
            decimal currentVolume = await GetCurrentVolume(context, tank.Tank)!;
            tank.FinalVolume = currentVolume;
        }

        private async Task SplitVolumes(ComputationContext context, SingleTankEndingInfo single, MultipleTanksEndingInfo multiple, OriginDestination od)
        {
            foreach (var tank in multiple.Tanks)
            {
                // Re-read on each pass, so each destination tank's amount builds on the previous
                // result, as in the 1000 to 700 to 500 example above.
                decimal currentVolume = await GetCurrentVolume(context, single.Tank.Tank)!;
                if (od == OriginDestination.Origin) currentVolume -= tank.TransferedVolume;
                else currentVolume += tank.TransferedVolume;
                single.Tank.FinalVolume = currentVolume;
                single.Tank.IntermediateFinalVolumes ??= new List<decimal>();
                single.Tank.IntermediateFinalVolumes.Add(currentVolume);
                context.CurrentVolumes[single.Tank.Tank] = currentVolume;
            }
        }

        private async Task ComputeTankFinalVolume(ComputationContext context, ProductEndingInfo product)
        {
            decimal currentVolume = await GetCurrentVolume(context, product.Tank)!;
            // Product consumption always lowers the named tank's volume.
            currentVolume -= product.TransferedVolume;
            product.FinalVolume = currentVolume;
            context.CurrentVolumes[product.Tank] = currentVolume;
        }

        private async Task<decimal> GetCurrentVolume(ComputationContext context, string tank)
        {
            // A running volume left by earlier lines takes priority over the tank's history.
            if (context.CurrentVolumes.TryGetValue(tank, out decimal currentVolume)) return currentVolume;
            if (!context.TankInformations.TryGetValue(tank, out WineTankInformations? infos))
            {
                // History is loaded through the tank manager the first time a code is used, then
                // read as of MaxDateTime, leaving out the excluded movements.
                ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();
                cuve entity = await tankManager.GetByCode(dal.Dal,
                    new TankPk { Code = tank })!.GetObjectAsync();
                // An unknown tank holds nothing; the validation then refuses it.
                if (entity == null) return decimal.Zero;
                infos = await context.InformationsProvider.GetInformationsAtDate(entity, context.MaxDateTime, context.ExcludedMovements);
                context.TankInformations.Add(tank, infos);
            }
            // The starting volume covers either all movements or only valid ones, per the tenant
            // parameter. It is stored as the running volume, so later lookups for this tank return
            // at the first check.
            currentVolume = context.WithNonValidVolumes ? infos!.VolumeAllMovements : infos!.VolumeValidMovements;
            context.CurrentVolumes[tank] = currentVolume;
            return currentVolume;
        }

        #endregion
    }
}
