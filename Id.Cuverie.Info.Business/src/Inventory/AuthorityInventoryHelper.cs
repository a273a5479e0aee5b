/*
 * Moves a tank's reserved ("D") and authority ("R") inventory entries to match a recorded
 * movement. UpdateInventory loads the movement. For each operation flagged to update reserved or
 * authority volumes, it groups the lines by origin tank, by destination tank and by
 * source/destination pair. UpdateVolumes then takes the volume to move from the source tank's
 * entries in inventory-code order, deletes or shrinks those entries, and credits the same code on
 * a real destination tank. Afterwards, origin tanks left with little volume lose every entry of
 * that type, and entries that exceed a tank's final volume are trimmed.
 */
#nullable enable

using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Inventory;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Movement;
using BriroDor.Base;
using System;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Common.Collections;
using Id.Common.Mapping;
using Id.Service.Cache;
using System.Linq;
using ZiggyCreatures.Caching.Fusion;
using Id.Cuverie.Data.Entities.Manager.Product;

namespace Id.Cuverie.Info.Business.Inventory;

public class AuthorityInventoryHelper
{
    /// <summary>
    /// Share of an origin tank's FinalVolume at or below which all of its remaining "R" entries are
    /// deleted; a FinalVolume of 1000 gives a threshold of 50.
    /// </summary>
    private static readonly decimal AuthorityVolumePercent = 0.05m;
    /// <summary>
    /// The same threshold for "D" entries; a FinalVolume of 1000 gives 10.
    /// </summary>
    private static readonly decimal ReservationVolumePercent = 0.01m;

    /// <summary>
    /// Per-tank total: Volume sums the volumes of that tank's lines, and FinalVolume comes from the
    /// line that created the entry.
    /// </summary>
    private class TankLine
    {
        public string TankCode { get; set; }
        public decimal Volume { get; set; }
        public decimal FinalVolume { get; set; }
    }

    /// <summary>
    /// Total of the "N" lines that share one source code and one destination code.
    /// </summary>
    private class LineSummary
    {
        public string SourceCode { get; set; }
        public string DestinationCode { get; set; }
        public decimal Volume { get; set; }
        public decimal FinalVolume { get; set; }
        public string SourceProduct { get; set; }
        public string DestinationProduct { get; set; }
        public decimal SourceFinalVolume { get; set; }
        public string DestinationType { get; set; }

        /// <summary>
        /// Volume stays zero here because the caller adds each line's volume, the first one
        /// included. SourceFinalVolume adds the line's volume back onto the source's final volume,
        /// while FinalVolume keeps the source's final volume unchanged.
        /// </summary>
        internal static LineSummary CreateFromMovementLine(MovementLineInfo line)
        {
            return new LineSummary
           {
               SourceCode = line.Source.Code,
               DestinationCode = line.Destination.Code,
               FinalVolume = line.Source.FinalVolume,
               SourceProduct = line.Source.Product,
               DestinationProduct = line.Destination.Product,
               SourceFinalVolume = line.Source.FinalVolume + line.Volume,
               DestinationType = line.Destination.Type
            };
        }
    }

    private IDalCuverie dal;

    public AuthorityInventoryHelper(IDalCuverie dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Returns without changes when no movement is read. MovementInstant must have a value once an
    /// operation reaches a date update.
    /// </summary>
    public async Task UpdateInventory(string movementId)
    {
        ModulesManager modules = await ModulesManager.GetInstance(dal.Tenant);
        MovementInfo movement = await ReadMovement(movementId);
        if (movement == null)
        {
            return;
        }

        // Built once per call and shared by every operation of this movement.
        IInfoCache<OperationKey, operent, OperationInfo> operationCache = new InfoCache<OperationKey, operent, OperationInfo, Data.Entities.Manager.Operation.IOperationManager>(dal.Dal);
 
    
        // Traitement des mises à jour de réserve et des volumes autorité
        foreach (var movementOp in movement.Operations)
        {
            if (movementOp.Lines == null || movementOp.Lines.Count == 0)
                continue;

            var operation = await operationCache.Get(new OperationKey{Code = movementOp.Operation});

       
            if (operation.Reservations.UpdateReservedVolumes || operation.UpdateAdminVolume)
            {
                // Récolte des lignes origines/destinations/mouvements
                var origins = new Dictionary<string, TankLine>();
                var destinations = new Dictionary<string, TankLine>();
                var lines = new Dictionary<(string, string), LineSummary>();
                foreach (var line in movementOp.Lines)
                {
                    // Only tanks of type "K" are counted. The entry is created the first time a
                    // code is seen, so FinalVolume reflects that first line while Volume keeps
                    // adding; lines of 100 and 50 from one tank give a Volume of 150.
                    if (line.Source.Type.Equals("K"))
                    {
                        origins.GetOrAdd(line.Source.Code, () => new TankLine { TankCode = line.Source.Code, FinalVolume = line.Source.FinalVolume + line.Volume}).Volume += line.Volume;
                    }

                    if (line.Destination.Type.Equals("K"))
                    {
                        destinations.GetOrAdd(line.Destination.Code, () => new TankLine { TankCode = line.Destination.Code, FinalVolume = line.Destination.FinalVolume + line.Volume}).Volume += line.Volume;
                    }

                    // Only "N" lines are summarized for moving, whereas origins and destinations
                    // take every line type.
                    if (line.LineType.Equals("N"))
                    {
                        lines.GetOrAdd((line.Source.Code, line.Destination.Code), () => LineSummary.CreateFromMovementLine(line)).Volume += line.Volume;
                    }
                }

                // Without a tank origin nothing is updated, even when some destinations are tanks.
                if (origins.Count > 0)
                {
                    // Mise à jour des versions autorités et réservées
                    var parametersHelper = new ParametersHelper(dal.Dal);
                    if (operation.UpdateAdminVolume)
                    {
                        await UpdateVolumes(operation, origins, destinations, lines.Values, "R");
                        await parametersHelper.SetDateParameter("INV_DATE_R", movement.MovementInstant.Value, "01"); 
                    }

                    // Authority volumes are handled first. Reserved volumes are skipped when the
                    // tenant's specific module is "CVC". After each update, that type's inventory
                    // date is set to the movement instant.
                    if (operation.Reservations.UpdateReservedVolumes && !modules.Specific.Equals("CVC"))
                    {
                        await UpdateVolumes(operation, origins, destinations, lines.Values, "D");
                        await parametersHelper.SetDateParameter("INV_DATE_D", movement.MovementInstant.Value, "01"); 
                    }
                }
            }
        }
    }

    /// <summary>
    /// Loads movements by number with all details and maps the first match, if there is one, to
    /// MovementInfo.
    /// </summary>
    private async Task<MovementInfo> ReadMovement(string movementId)
    {
        var movementLoader = ManagerFactory.GetManager<IMovementManager>().CreateMovementLoader(dal);
        FindOptions options = new FindOptions();
        options.AddCriterion(Criteria.Equals(MvtentFields.NUMMVT_MV, movementId));
        var movements = await movementLoader.LoadMovements(options, MovementDetailsKind.All);
        var movement = movements?.FirstOrDefault();
        return MapperFacade.Map<Data.Entities.Manager.Movement.MovementData, MovementInfo>(movement);
    }

    /// <summary>
    /// Runs three passes over shared state. The first pass moves volume line by line and fills
    /// volumes with the reserved total per inventory code, as read, across all summarized lines.
    /// The second pass clears nearly emptied origin tanks. The third pass trims each origin's
    /// entries for every code collected in volumes.
    /// </summary>
    private async Task UpdateVolumes(OperationInfo operation, IDictionary<string, TankLine> origins, IDictionary<string, TankLine> destinations, ICollection<LineSummary> lines, string inventoryType)
    {
        var manager = ManagerFactory.GetManager<ITankInventoryDetailManager>();
        var volumes = new Dictionary<string, decimal>();
        foreach (var line in lines)
        {
            // Ventilation du versement selon les volumes réservés
            var assignments = await GetInventoryLines(line.SourceCode, inventoryType); // au code d'inventaire près (99 ou A01)
            // reserved totals the source tank's entries of this type across all of its codes.
            decimal reserved = 0.0m;
            foreach (var ivAssignment in assignments)
            {
                reserved += (decimal)ivAssignment.VOLUME_IV;
                if (volumes.ContainsKey(ivAssignment.CODINV_IV))
                {
                    volumes[ivAssignment.CODINV_IV] += (decimal)ivAssignment.VOLUME_IV;
                }
                else
                {
                    volumes.Add(ivAssignment.CODINV_IV, (decimal)ivAssignment.VOLUME_IV);
                }
            }

            // calcul du volume à déplacer
            decimal mobileVolume = operation.PriorityVolume ? Math.Min(reserved, line.Volume) : line.Volume - line.SourceFinalVolume + reserved;

            if (mobileVolume > 0.0m)
            {
                decimal rest = mobileVolume;
                // la ventilation interne par code de RI est effectué dans l'ordre d'insertion
                foreach (var pair in volumes)
                {
                    // Codes collected from earlier lines but absent from this source are skipped.
                    // Example: rest 250 against A at 100 and B at 300 deletes A, cuts B to 150 and
                    // stops.
                    var act = assignments.Where(x => x.CODINV_IV.Equals(pair.Key)).FirstOrDefault();
                    if (act != null)
                    {
                        decimal volume;
                        // on diminue la valeur dans le RI d'origine (ou l'on le supprime s'il n'y a plus de volumes)
                        if (rest >= (decimal)act.VOLUME_IV)
                        {
                            // on supprime
                            volume = (decimal)act.VOLUME_IV;
                            await manager.DeleteAsync(dal.Dal, act);
                        }
                        else
                        {
                            // on ajuste
                            volume = rest;
                            // The stored value is rounded to two decimals, while volume keeps the
                            // exact amount taken.
                            act.VOLUME_IV = (double)Math.Round((decimal)act.VOLUME_IV - rest, 2);
                            await manager.UpdateAsync(dal.Dal, act);
                        }

                        // ajout de la ligne de volume dans le RI de destination (sauf si la destination est fictive)
                        if (line.DestinationType.Equals("K") && !await IsTankFictious(line.DestinationCode))
                        {
                            // An existing destination entry with the same code is increased;
                            // otherwise a new entry marked "N" in CFIGEE_IV is created with the
                            // destination's product.
                            var ivDest = await GetInventoryLines(line.DestinationCode, inventoryType, pair.Key);
                            var detail = ivDest?.FirstOrDefault();
                            if (detail != null)
                            {
                                detail.VOLUME_IV += (double)volume;
                            }
                            else
                            {
                                detail = new inventd
                                {
                                    CODCUV_CU = MappingTools.HandleString(line.DestinationCode),
                                    TYPINV_IV = MappingTools.HandleString(inventoryType),
                                    CODINV_IV = MappingTools.HandleString(pair.Key),
                                    CODPRO_PR = MappingTools.HandleString(line.DestinationProduct),
                                    VOLUME_IV = (double)volume,
                                    CFIGEE_IV = "N"
                                };
                            }
                            await manager.CreateOrUpdateAsync(dal.Dal, detail);
                        }

                        rest -= volume;
                        if (rest <= 0.0m)
                        {
                            break;
                        }
                    }
                }
            }
        }

        // on ecrase les versements par produit
        foreach (var line in origins.Values)
        {
            // Only "R" and "D" reach this point, and any other type would make the switch
            // expression throw.
            decimal percent = inventoryType switch
            {
                "R" => Math.Round(line.FinalVolume * AuthorityVolumePercent, 2),
                "D" => Math.Round(line.FinalVolume * ReservationVolumePercent, 2)
            };

            decimal rest = line.FinalVolume - line.Volume;
            // Example: FinalVolume 1000 and Volume 970 leave 30, which is under the "R" threshold
            // of 50, so every "R" entry of the tank is deleted.
            if (rest <= 0.0m || rest <= percent)
            {
                // On efface tous les RI de la cuve
                var options = new FindOptions();
                options.AddCriterion(Criteria.Equals(InventdFields.CODCUV_CU, line.TankCode));
                options.AddCriterion(Criteria.Equals(InventdFields.TYPINV_IV, inventoryType));
                await manager.DeleteAllAsync(dal.Dal, options);
            } 
         }


        // Correction des volumes derniers versements
        foreach (var line in origins.Values)
        {
            // Runs after the deletions, so each code is read again from storage and tanks already
            // cleared find nothing.
            foreach (var pair in volumes)
            {
                var act = await GetInventoryLines(line.TankCode, inventoryType, pair.Key);
                if (act != null && act.Count > 0)
                {
                    decimal reserved = act.Sum(x => (decimal)x.VOLUME_IV);
                    // Uses this tank's own pre-movement volume.
                    decimal destMobileVolume = line.FinalVolume;
                    var inventoryLine = act.First();
                    // When the sum exceeds that volume, the first entry is reduced so the sum fits.
                    if (destMobileVolume - reserved < 0.0m)
                    {
                        // Example: a final volume of 500 with entries summing to 520 turns a first
                        // entry of 100 into 80.
                        inventoryLine.VOLUME_IV = (double)Math.Round(destMobileVolume - reserved + (decimal)inventoryLine.VOLUME_IV, 2);
                        await manager.UpdateAsync(dal.Dal, inventoryLine);
                    }
                }
            }
        }
    }   

    /// <summary>
    /// A fictitious destination receives no entry. If the tank is not found, StringToBool receives
    /// null.
    /// </summary>
    private async Task<bool> IsTankFictious(string tankCode)
    {
        var tankManager = ManagerFactory.GetManager<ITankManager>();
        var tankData = await tankManager.GetByCode(dal.Dal, new TankPk { Code = tankCode }).GetObjectAsync();
        return MappingTools.StringToBool(tankData?.FICTIV_CU);
    }

    /// <summary>
    /// Filters by tank and type, and by code when one is given, ordered by code. That order decides
    /// which code is drained first in UpdateVolumes and which entry First() picks in the correction
    /// pass.
    /// </summary>
    private async Task<IList<inventd>?> GetInventoryLines(string tank, string inventoryType, string? inventoryCode = null)
    {
        var options = new FindOptions();
        options.AddCriterion(Criteria.Equals(InventdFields.CODCUV_CU, tank));
        options.AddCriterion(Criteria.Equals(InventdFields.TYPINV_IV, inventoryType));
        if (!string.IsNullOrEmpty(inventoryCode))
        {
            options.AddCriterion(Criteria.Equals(InventdFields.CODINV_IV, inventoryCode));
        }
        options.AddToOrderBy(InventdFields.CODINV_IV);
        return await ManagerFactory.GetManager<ITankInventoryDetailManager>().GetAllAsync(dal.Dal, options);
    }
}
