/*
 * Rewrites the assembly assignment records and the tasting reservation records of the tanks
 * touched by one movement. UpdateTables loads the movement's operations and lines into an
 * UpdateTablesContext. For each operation, CollectTankVolumes totals the volume each origin and
 * destination tank/product pair gave or received, and UpdateBlendingTables and UpdateTasting use
 * those totals. Assignments either move volume from origin records to destination records per
 * assembly code or, in pumping mode, mark origin records as pumped by this movement. Tasting
 * reservations are copied from origin to destination tanks, and the tank/product pairs recorded
 * during pumping are checked at the end so reservations of emptied tanks are removed.
 */
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Movement;
using Id.Cuverie.Data.Entities.Manager.Operation;
using Id.Cuverie.Data.Entities.Manager.Product;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Data.Entities.Manager.Tasting;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Operation;
using Id.Cuverie.Info.Business.Parameters;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Common;
using BriroDor.Base;
using Id.Service.Cache;

namespace Id.Cuverie.Info.Business.Movement.Tasting;

/// <summary>
/// Handles updates to the blending and tasting assignment tables after a movement.
/// </summary>
public class TastingAssemblyTableHandler
{
    /// <summary>
    /// Data access wrapper: its Dal is passed to every manager call, and its Tenant selects the
    /// application parameters.
    /// </summary>
    private readonly IDalCuverie dal;

    /// <summary>
    /// Initializes a new instance of the <see cref="TastingAssemblyTableHandler"/> class.
    /// </summary>
    /// <param name="dal">The data access layer.</param>
    public TastingAssemblyTableHandler(IDalCuverie dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// Updates the tables at the end of a movement.
    /// </summary>
    /// <param name="movement">The handled movement.</param>
    public async Task UpdateTables(AbstractMovementInfo movement)
    {
        // The context is built once per call and shared by every step below; it carries both
        // percentages, the year, the ordered operations and all movement lines.
        UpdateTablesContext context = await InitUpdateTablesContext(movement);

        // Created per call and keyed by operation code; each movement operation looks up its
        // blending and tasting settings through it.
        IInfoCache<OperationKey, Data.Entities.Model.operent, OperationInfo> operationCache = new InfoCache<OperationKey, Data.Entities.Model.operent, OperationInfo, IOperationManager>(dal.Dal);

        foreach (Data.Entities.Model.mvtope op in context.Operations)
        {
            OperationInfo operation = await operationCache.Get(new OperationKey {Code = op.CODOPE_OP});
            // Operations that update neither the blending table nor the tasting table are skipped
            // before any tank volumes are read.
            if (operation.Blending.BlendingTable != OperationInfo.BlendingSettings.UpdateType.FALSE || operation.Blending.TastingTable == OperationInfo.BlendingSettings.UpdateType.PUMPING)
            {
                OperationData data = await CollectTankVolumes(context, op);

                // An operation with no origin line of type "K" has nothing to transfer, so both
                // table updates are skipped for it.
                if (data.OriginTanks.Count != 0)
                {
                    // Blending runs before tasting for each operation; in pumping mode it also
                    // fills context.Pumped, which the cleanup below reads.
                    await UpdateBlendingTables(context, operation, data);
                    await UpdateTasting(context, operation, data);
                }
            }
        }

        //Delete invalid pumping tasting assignments
        if (context.Pumped != null)
        {
            // Pumped is assigned only by DoUpdatePumping, and each call replaces the set, so this
            // loop sees the pairs of the last operation whose blending mode was pumping. It runs
            // after every operation, so the tasting copies made above already exist.
            ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();
            ITastingReservationManager manager = ManagerFactory.GetManager<ITastingReservationManager>();
            // Elements are read by position: DoUpdatePumping adds the tank first and the product
            // second, whatever the declared element names.
            foreach ((string tank, string product) in context.Pumped)
            {
                //Check if all the volume of the tank has been pumped
                if ((await tankManager.GetByCode(dal.Dal, new TankPk { Code = tank }).GetObjectAsync()).MVTVOV_CU <= 0)
                {
                    // No year criterion is applied, so every tasting reservation of this
                    // tank/product is removed once the tank's MVTVOV_CU is zero or below.
                    FindOptions findOptions = new();
                    findOptions.Where(Criteria.Equals(YdegresFields.CODCUV_CU, tank)).And(Criteria.Equals(YdegresFields.CODPRO_PR, product));
                    await manager.DeleteAllAsync(dal.Dal, findOptions);
                }
            }
        }
    }

    /// <summary>
    /// If a percentage comes back as 0, the blending cleanup fires only when the origin is empty,
    /// and the tasting step skips only destinations at 0 percent or below.
    /// </summary>
    private async Task<UpdateTablesContext> InitUpdateTablesContext(AbstractMovementInfo movement)
    {
        ParametersHelper parametersHelper = new(dal.Dal);
        ApplicationParameters parameters = ParametersHandler.GetInstance(dal.Tenant);

        return new UpdateTablesContext
        {
            BlendingMaximumPercent = (decimal)await parametersHelper.GetNumericParameter("VCP_ASSPRC", "01", 0),
            TastingPercentTankCapacity = (decimal)await parametersHelper.GetNumericParameter("VCP_DEGPRC", "01", 0),
            Year = await parameters.GetYear(),
            Operations = await GetOperations(movement),
            Lines = await GetLines(movement),
            Movement = movement
        };
    }
    /// <summary>
    /// Ordered by operation number so UpdateTables applies operations in movement order, each one
    /// seeing the table state left by the previous one.
    /// </summary>
    private async Task<IList<Data.Entities.Model.mvtope>> GetOperations(AbstractMovementInfo movement)
    {
        FindOptions findOptions = new();
        findOptions.AddCriterion(Criteria.Equals(MvtopeFields.NUMMVT_MV, movement.MovementNumber));
        findOptions.AddToOrderBy(MvtopeFields.NUMOPE_MO);

        IMovementOperationManager manager = ManagerFactory.GetManager<IMovementOperationManager>();
        return await manager.GetAllAsync(dal.Dal, findOptions);
    }
    /// <summary>
    /// Loads every line of the movement once. The order by operation, line type and line number
    /// survives the filter in GetLinesForOperation, and it decides which line
    /// AggregateMovementLines uses for OriginalVolume.
    /// </summary>
    private async Task<IList<Data.Entities.Model.mvtlig>> GetLines(AbstractMovementInfo movement)
    {
        FindOptions findOptions = new();
        findOptions.AddCriterion(Criteria.Equals(MvtligFields.NUMMVT_MV, movement.MovementNumber));
        findOptions.AddToOrderBy(MvtligFields.NUMOPE_MO, MvtligFields.TYPLIG_ML, MvtligFields.NUMLIG_ML);

        IMovementLineManager manager = ManagerFactory.GetManager<IMovementLineManager>();
        return await manager.GetAllAsync(dal.Dal, findOptions);
    }
    /// <summary>
    /// Filters in memory over context.Lines; LINQ's ToList returns an empty list, not null, when
    /// the operation has no lines.
    /// </summary>
    private IList<Data.Entities.Model.mvtlig> GetLinesForOperation(UpdateTablesContext context, string opNumber)
    {
        return context.Lines.Where(x => x.NUMOPE_MO.Equals(opNumber)).ToList();
    }

    /// <summary>
    /// Builds one ProductTank per distinct tank/product pair on each side. The first line for a
    /// pair sets TankVolume and RemainsToPump; later lines only add to VolumeTaken. Example: origin
    /// lines of 200 (VOFORI_ML 800) and then 100 give TankVolume 1000 and VolumeTaken 300.
    /// </summary>
    private async Task<OperationData> CollectTankVolumes(UpdateTablesContext context, Data.Entities.Model.mvtope op)
    {
        OperationData data = new();
        TastingAssemblyHelper helper = new(dal, context.Year);

        data.OperationLines = GetLinesForOperation(context, op.NUMOPE_MO);
        if (data.OperationLines == null)
        {
            return data;
        }

        foreach (Data.Entities.Model.mvtlig line in data.OperationLines)
        {
            // Only lines whose origin type is "K" produce origin tanks; destinations follow the
            // same rule below.
            if (line.TYPORI_ML.Equals("K"))
            {
                ProductTank? origin = data.OriginTanks.FirstOrDefault(o => o.Tank.Equals(line.CODORI_ML) && o.Product.Equals(line.PROORI_ML));
                if (origin == null)
                {
                    origin = new ProductTank
                    {
                        Product = line.PROORI_ML,
                        Tank = line.CODORI_ML,
                    };

                    (decimal _, decimal remains) = await helper.GetVolume(line.CODORI_ML, line.PROORI_ML);
                    // Only the second value returned by GetVolume is kept.
                    origin.RemainsToPump = remains;
                    origin.VolumeTaken = (decimal)line.VOLUME_ML;
                    // TankVolume is VOFORI_ML plus the line volume, so 800 and 200 give 1000.
                    // DoUpdateUpdateBlendingTables and UpdateTasting subtract VolumeTaken from it
                    // to decide whether the origin is emptied.
                    origin.TankVolume = (decimal)(line.VOFORI_ML + line.VOLUME_ML);
                    data.OriginTanks.Add(origin);
                }
                else
                {
                    origin.VolumeTaken += (decimal)line.VOLUME_ML;
                }
            }

            if (line.TYPDES_ML.Equals("K"))
            {
                ProductTank? destination = data.DestinationTanks.FirstOrDefault(d => d.Tank.Equals(line.CODDES_ML) && d.Product.Equals(line.PRODES_ML));
                if (destination == null)
                {
                    destination = new ProductTank
                    {
                        Product = line.PRODES_ML,
                        Tank = line.CODDES_ML,
                    };
                    (decimal _, decimal remains) = await helper.GetVolume(line.CODDES_ML, line.PRODES_ML);
                    destination.RemainsToPump = remains;
                    destination.VolumeTaken = (decimal)line.VOLUME_ML;
                    // For destinations the line volume is subtracted instead: VOFDES_ML 500 and a
                    // volume of 200 give TankVolume 300.
                    destination.TankVolume = (decimal)(line.VOFDES_ML - line.VOLUME_ML);
                    data.DestinationTanks.Add(destination);
                }
                else
                {
                    destination.VolumeTaken += (decimal)line.VOLUME_ML;
                }
            }
        }

        return data;
    }

    /// <summary>
    /// Dispatches on the operation's blending mode; any value other than TRUE or PUMPING leaves the
    /// assignment table untouched.
    /// </summary>
    private async Task UpdateBlendingTables(UpdateTablesContext context, OperationInfo operation, OperationData data)
    {
        if (operation.Blending.BlendingTable == OperationInfo.BlendingSettings.UpdateType.FALSE)
        {
            return;
        }

        if (operation.Blending.BlendingTable == OperationInfo.BlendingSettings.UpdateType.TRUE)
        {
            await DoUpdateUpdateBlendingTables(context, operation, data);
        }
        else if (operation.Blending.BlendingTable == OperationInfo.BlendingSettings.UpdateType.PUMPING)
        {
            await DoUpdatePumping(context, data);
        }
    }
    /// <summary>
    /// Groups the operation's lines by origin tank, destination tank and both products, so several
    /// lines moving the same pair collapse into one transfer. TransferedVolume sums their volumes,
    /// while OriginalVolume is VOFORI_ML minus the volume of the group's first line. Groups come
    /// out in the order their first line appears.
    /// </summary>
    private IList<AggregatedLine> AggregateMovementLines(OperationData data)
    {
        return [.. data.OperationLines
            .GroupBy(l => new { l.CODORI_ML, l.CODDES_ML, l.PROORI_ML, l.PRODES_ML })
            .Select(g => new AggregatedLine
            {
                OriginCode = g.Key.CODORI_ML,
                OriginProduct = g.Key.PROORI_ML,
                DestinationCode = g.Key.CODDES_ML,
                DestinationProduct = g.Key.PRODES_ML,
                TransferedVolume = g.Sum(l => (decimal)l.VOLUME_ML),
                OriginalVolume = g.Select(l => (decimal)(l.VOFORI_ML - l.VOLUME_ML)).First()
            })];
    }
    /// <summary>
    /// For each aggregated transfer, the origin's assembly codes come from its current non-pumped
    /// assignments, and AllocateVolumes moves up to the transferred volume out of them. When the
    /// products differ, a pass limited to codes the destination already holds runs first, so
    /// matching codes are consumed before any others.
    /// </summary>
    private async Task DoUpdateUpdateBlendingTables(UpdateTablesContext context, OperationInfo operation, OperationData data)
    {
        IList<AggregatedLine> lines = AggregateMovementLines(data);

        foreach (AggregatedLine line in lines)
        {
            // Retrieve existing assignments
            IList<Data.Entities.Model.yasstab> assignments = await GetAssignments(context, line.OriginCode, line.OriginProduct);

            // Transform into a dictionary of existing volumes
            IDictionary<string, decimal> volumes = assignments
                .GroupBy(o => o.CODASS_XX)
                .Select(g => new { Key = g.Key, Volume = g.Sum(l => l.VOLUME_YT) })
                .ToDictionary(x => x.Key, x => (decimal)x.Volume);

            // Volume taken from the origin pair over the whole operation, or 0 if the pair is
            // missing. AllocateVolumes compares it with this line's volume to decide whether the
            // destination is credited.
            decimal transferedVolume = data.OriginTanks.FirstOrDefault(x => x.Tank.Equals(line.OriginCode) && x.Product.Equals(line.OriginProduct))?.VolumeTaken ?? 0;
            decimal total = line.TransferedVolume;
            if (!line.OriginProduct.Equals(line.DestinationProduct))
            {
                //Only debit if the product is different
                total = await AllocateVolumes(context, line, total, transferedVolume, volumes, true);
            }

            // Whatever the first pass could not place, or the full volume for same-product lines,
            // is taken from any of the origin's codes in dictionary enumeration order.
            total = await AllocateVolumes(context, line, total, transferedVolume, volumes, false);
        }

        //Delete the remains of assignments if the tank is empty
        IAssemblyAffectationManager manager = ManagerFactory.GetManager<IAssemblyAffectationManager>();
        // Cleanup uses the whole operation's VolumeTaken per origin pair. Example: TankVolume 1000
        // with BlendingMaximumPercent 2 allows 20; after 985 is taken, the remaining 15 is within
        // it, so every non-pumped assignment of the pair for the year is deleted.
        foreach (ProductTank origin in data.OriginTanks)
        {
            decimal maxAllowedRemains = Math.Round(origin.TankVolume * context.BlendingMaximumPercent / 100m, 2);
            decimal remainingVolume = origin.TankVolume - origin.VolumeTaken;
            if (remainingVolume <= 0 || remainingVolume <= maxAllowedRemains)
            {
                FindOptions findOptions = new();
                findOptions.Where(Criteria.Equals(YasstabFields.ANNEEC_XX, context.Year))
                    .And(Criteria.Equals(YasstabFields.CODCUV_CU, origin.Tank))
                    .And(Criteria.Equals(YasstabFields.CODPRO_PR, origin.Product))
                    .And(Criteria.Different(YasstabFields.POMPEE_YT, MappingTools.BoolToString(true)));

                // Records flagged as pumped survive this deletion because of the POMPEE_YT
                // criterion.
                await manager.DeleteAllAsync(dal.Dal, findOptions);
            }
        }
    }
    /// <summary>
    /// Walks the assembly codes and debits the origin's non-pumped assignments for each code,
    /// returning the volume still unplaced. With search true, a code is used only if the
    /// destination already has a non-pumped assignment for it in the year. Each debited amount may
    /// also be credited to the destination record with the same code.
    /// </summary>
    private async Task<decimal> AllocateVolumes(UpdateTablesContext context, AggregatedLine line, decimal total, decimal transferedVolume, IDictionary<string, decimal> volumes, bool search)
    {
        // Lets the second call return at once when the first pass placed everything.
        if (total <= 0)
        {
            return total;
        }

        IAssemblyAffectationManager manager = ManagerFactory.GetManager<IAssemblyAffectationManager>();
        foreach (KeyValuePair<string, decimal> v in volumes)
        {
            if (search)
            {
                FindOptions assignmentCriteria = new();
                assignmentCriteria.Where(Criteria.Equals(YasstabFields.ANNEEC_XX, context.Year))
                    .And(Criteria.Equals(YasstabFields.CODCUV_CU, line.DestinationCode))
                    .And(Criteria.Equals(YasstabFields.CODPRO_PR, line.DestinationProduct))
                    .And(Criteria.Equals(YasstabFields.CODASS_XX, v.Key))
                    .And(Criteria.Different(YasstabFields.POMPEE_YT, MappingTools.BoolToString(true)));

                if (!await manager.CheckIfExistsAsync(dal.Dal, assignmentCriteria))
                {
                    continue;
                }
            }

            // Get the origin assignments
            FindOptions findOptions = new();
            findOptions.Where(Criteria.Equals(YasstabFields.ANNEEC_XX, context.Year))
                .And(Criteria.Equals(YasstabFields.CODCUV_CU, line.OriginCode))
                .And(Criteria.Equals(YasstabFields.CODPRO_PR, line.OriginProduct))
                .And(Criteria.Equals(YasstabFields.CODASS_XX, v.Key))
                .And(Criteria.Different(YasstabFields.POMPEE_YT, MappingTools.BoolToString(true)));

            IList<Data.Entities.Model.yasstab> assigns = await manager.GetAllAsync(dal.Dal, findOptions);

            foreach (Data.Entities.Model.yasstab assignment in assigns)
            {
                decimal volume;
                // A record no larger than the remainder is consumed whole and deleted; otherwise
                // it is reduced by the remainder, rounded to 2 places. Example: a total of 150
                // against records of 100 and 80 deletes the first (leaving 50) and leaves 30 on
                // the second.
                if (total >= (decimal)assignment.VOLUME_YT)
                {
                    volume = (decimal)assignment.VOLUME_YT;
                    manager.Delete(dal.Dal, assignment);
                }
                else
                {
                    volume = total;
                    assignment.VOLUME_YT = (double)Math.Round((decimal)assignment.VOLUME_YT - total, 2);
                    await manager.UpdateAsync(dal.Dal, assignment);
                }

                // The destination is credited only when this aggregated line carries at least the
                // origin pair's whole taken volume. Example: if 300 is taken and split as 200 and
                // 100 over two destinations, neither line reaches 300, so origin records are
                // debited but no destination record is credited.
                if (line.TransferedVolume >= transferedVolume)
                {
                    // Credit the destination assignment
                    FindOptions updateOptions = new();
                    updateOptions.Where(Criteria.Equals(YasstabFields.ANNEEC_XX, context.Year))
                        .And(Criteria.Equals(YasstabFields.CODCUV_CU, line.DestinationCode))
                        .And(Criteria.Equals(YasstabFields.CODPRO_PR, line.DestinationProduct))
                        .And(Criteria.Equals(YasstabFields.CODASS_XX, v.Key))
                        .And(Criteria.Different(YasstabFields.POMPEE_YT, MappingTools.BoolToString(true)));

                    // Adds to the first matching destination record; when none exists, a new
                    // non-pumped record with an empty movement number is created for the code.
                    Data.Entities.Model.yasstab? update = await manager.GetQuery(dal.Dal, updateOptions).FirstOrDefaultAsync();
                    if (update != null)
                    {
                        update.VOLUME_YT += (double)volume;
                        await manager.UpdateAsync(dal.Dal, update);
                    }
                    else
                    {
                        Data.Entities.Model.yasstab newAssignment = new()
                        {
                            ANNEEC_XX = context.Year,
                            CODASS_XX = v.Key,
                            CODCUV_CU = line.DestinationCode,
                            CODPRO_PR = line.DestinationProduct,
                            VOLUME_YT = (double)volume,
                            POMPEE_YT = MappingTools.BoolToString(false),
                            NUMMVT_MV = string.Empty
                        };

                        await manager.CreateAsync(dal.Dal, newAssignment);
                    }
                }

                // The remainder drops by the debited amount whether or not the destination was
                // credited.
                total -= volume;
            }
        }

        return total;
    }
    /// <summary>
    /// Returns the non-pumped assignments of one tank/product for the working year, ordered so that
    /// records with the same assembly code are adjacent.
    /// </summary>
    private async Task<IList<Data.Entities.Model.yasstab>> GetAssignments(UpdateTablesContext context, string tank, string product)
    {
        FindOptions findOptions = new();
        findOptions.AddCriterion(Criteria.Equals(YasstabFields.CODCUV_CU, tank));
        findOptions.AddCriterion(Criteria.Equals(YasstabFields.CODPRO_PR, product));
        findOptions.AddCriterion(Criteria.Equals(YasstabFields.ANNEEC_XX, context.Year));
        findOptions.AddCriterion(Criteria.Different(YasstabFields.POMPEE_YT, MappingTools.BoolToString(true)));
        findOptions.AddToOrderBy(YasstabFields.ANNEEC_XX, YasstabFields.CODCUV_CU, YasstabFields.CODPRO_PR, YasstabFields.CODASS_XX, YasstabFields.POMPEE_YT);

        IAssemblyAffectationManager manager = ManagerFactory.GetManager<IAssemblyAffectationManager>();
        return await manager.GetAllAsync(dal.Dal, findOptions);
    }
    /// <summary>
    /// Flags origin assignments as pumped by this movement instead of moving volume between
    /// records. For each origin pair and each transfer leaving its tank, the destination product's
    /// REGASS_PR selects the assembly code. The matching non-pumped origin record is set to the
    /// transferred volume, and any excess is split off into a new non-pumped record.
    /// </summary>
    private async Task DoUpdatePumping(UpdateTablesContext context, OperationData data)
    {
        // Replaces any set left by an earlier operation of the same movement.
        context.Pumped = new HashSet<(string ProductCode, string TankCode)>();

        IList<AggregatedLine> lines = AggregateMovementLines(data);

        IProductManager productManager = ManagerFactory.GetManager<IProductManager>();
        IAssemblyAffectationManager manager = ManagerFactory.GetManager<IAssemblyAffectationManager>();
        foreach (ProductTank origin in data.OriginTanks)
        {
            //Remember the pumped tank/product
            context.Pumped.Add((origin.Tank, origin.Product));

            // Lines are matched on the origin tank code only, so a tank listed with two products
            // has its transfers processed once per product.
            foreach (AggregatedLine line in lines.Where(l => l.OriginCode.Equals(origin.Tank)))
            {
                // Get the destination product (as it might be different from the destination tank product)
                Data.Entities.Model.produit product = await productManager.GetByCode(dal.Dal, new ProductPk { Code = line.DestinationProduct }).GetObjectAsync();
                // A destination product that is not found, or has no REGASS_PR, leaves the origin
                // records unchanged.
                if (!string.IsNullOrEmpty(product?.REGASS_PR))
                {
                    // Get an assignment for the origin tank/product
                    FindOptions findOptions = new();
                    findOptions.AddCriterion(Criteria.Equals(YasstabFields.CODCUV_CU, origin.Tank));
                    findOptions.AddCriterion(Criteria.Equals(YasstabFields.CODPRO_PR, origin.Product));
                    findOptions.AddCriterion(Criteria.Equals(YasstabFields.CODASS_XX, product.REGASS_PR));
                    findOptions.AddCriterion(Criteria.Equals(YasstabFields.ANNEEC_XX, context.Year));
                    findOptions.AddCriterion(Criteria.Different(YasstabFields.POMPEE_YT, MappingTools.BoolToString(true)));

                    Data.Entities.Model.yasstab? assignment = await manager.GetQuery(dal.Dal, findOptions).FirstOrDefaultAsync();
                    if (assignment != null)
                    {
                        // Example: a record of 500 with 300 transferred becomes a pumped 300 plus
                        // a new non-pumped 200; with 600 transferred it becomes a pumped 600 and
                        // no rest record is made.
                        decimal rest = (decimal)assignment.VOLUME_YT - line.TransferedVolume;

                        // Update the assignment
                        assignment.VOLUME_YT = (double)line.TransferedVolume;
                        assignment.NUMMVT_MV = context.Movement.MovementNumber;
                        assignment.POMPEE_YT = MappingTools.BoolToString(true);
                        await manager.UpdateAsync(dal.Dal, assignment);

                        if (rest > 0)
                        {
                            // Create an assignment for the rest
                            Data.Entities.Model.yasstab restAssignment = (Data.Entities.Model.yasstab)assignment.Clone();
                            restAssignment.VOLUME_YT = (double)rest;
                            restAssignment.NUMMVT_MV = string.Empty;
                            restAssignment.POMPEE_YT = MappingTools.BoolToString(false);

                            await manager.CreateAsync(dal.Dal, restAssignment);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Copies tasting reservations only when the operation's tasting mode is pumping. With more
    /// origins than destinations, every origin's reservations go to the first destination;
    /// otherwise the first origin's reservations go to each destination that received enough
    /// volume. In both branches, origin reservations are deleted once TankVolume minus VolumeTaken
    /// is zero or below.
    /// </summary>
    private async Task UpdateTasting(UpdateTablesContext context, OperationInfo operation, OperationData data)
    {
        if (operation.Blending.TastingTable != OperationInfo.BlendingSettings.UpdateType.PUMPING)
        {
            return;
        }

        if (data.OriginTanks.Count == 0 || data.DestinationTanks.Count == 0)
        {
            return;
        }

        ITastingReservationManager manager = ManagerFactory.GetManager<ITastingReservationManager>();

        // Merge case, such as three origins into one destination. Here any copy whose type is not
        // "1", or that has no source tank, is relabelled "1" with the origin as its source.
        if (data.OriginTanks.Count > data.DestinationTanks.Count)
        {
            (string Item1, string Item2) destination = (data.DestinationTanks.First().Tank, data.DestinationTanks.First().Product);

            foreach (ProductTank origin in data.OriginTanks)
            {
                FindOptions findOptions = new();
                findOptions.Where(Criteria.Equals(YdegresFields.CODCUV_CU, origin.Tank)).And(Criteria.Equals(YdegresFields.CODPRO_PR, origin.Product));
                IList<Data.Entities.Model.ydegres> list = await manager.GetAllAsync(dal.Dal, findOptions);
                foreach (Data.Entities.Model.ydegres degres in list)
                {
                    Data.Entities.Model.ydegres newDegres = (Data.Entities.Model.ydegres)degres.Clone();
                    newDegres.CODCUV_CU = destination.Item1;
                    newDegres.CODPRO_PR = destination.Item2;

                    if (newDegres.TYPRES_YD != "1" || string.IsNullOrEmpty(newDegres.CUVORI_YD))
                    {
                        newDegres.TYPRES_YD = "1";
                        newDegres.CUVORI_YD = origin.Tank;
                        newDegres.PROORI_YD = origin.Product;
                    }

                    await manager.CreateAsync(dal.Dal, newDegres);
                }

                // This runs after the origin's reservations have been copied, so the copies
                // already exist when the originals are deleted.
                if (origin.TankVolume - origin.VolumeTaken <= 0)
                {
                    FindOptions deleteOptions = new();
                    deleteOptions.Where(Criteria.Equals(YdegresFields.CODCUV_CU, origin.Tank)).And(Criteria.Equals(YdegresFields.CODPRO_PR, origin.Product));

                    await manager.DeleteAllAsync(dal.Dal, deleteOptions);
                }
            }
        }
        else
        {
            (string Item1, string Item2) origin = (data.OriginTanks.First().Tank, data.OriginTanks.First().Product);

            // Rebuild the origin tank/product tasting assignments for each destination
            FindOptions findOptions = new();
            findOptions.Where(Criteria.Equals(YdegresFields.CODCUV_CU, origin.Item1)).And(Criteria.Equals(YdegresFields.CODPRO_PR, origin.Item2));
            // Loaded once, before any deletion, so every destination receives the same set.
            IList<Data.Entities.Model.ydegres> originAssignments = await manager.GetAllAsync(dal.Dal, findOptions);

            ITankManager tankManager = ManagerFactory.GetManager<ITankManager>();
            foreach (ProductTank destination in data.DestinationTanks)
            {
                var destinationTank = await tankManager.GetByCode(dal.Dal, new TankPk { Code = destination.Tank }).GetObjectAsync();
                // Example: 30 received into a tank of capacity 1000 gives 3.00 percent, which is
                // skipped when TastingPercentTankCapacity is 5; a capacity of 0 gives 0 percent.
                decimal percentRest = destinationTank.CAPACI_CU > 0 ? Math.Round((destination.VolumeTaken / (decimal)destinationTank.CAPACI_CU) * 100, 2) : 0;

                //Ignore destination rests <= % tank capacity
                if (percentRest <= context.TastingPercentTankCapacity)
                {
                    continue;
                }

                // Reset for every destination
                foreach (Data.Entities.Model.ydegres assignment in originAssignments)
                {
                    Data.Entities.Model.ydegres newDegres = (Data.Entities.Model.ydegres)assignment.Clone();
                    newDegres.CODCUV_CU = destination.Tank;
                    newDegres.CODPRO_PR = destination.Product;

                    // A copied reservation of type "0" or with no source tank is relabelled as
                    // type "1" and pointed back at the origin tank/product.
                    if (newDegres.TYPRES_YD.Equals("0") || string.IsNullOrEmpty(newDegres.CUVORI_YD))
                    {
                        newDegres.TYPRES_YD = "1";
                        newDegres.CUVORI_YD = origin.Item1;
                        newDegres.PROORI_YD = origin.Item2;
                    }

                    await manager.CreateAsync(dal.Dal, newDegres);
                }
            }

            // Only the first origin is checked for emptiness, since only its reservations were
            // copied in this branch.
            if (data.OriginTanks.First().TankVolume - data.OriginTanks.First().VolumeTaken <= 0)
            {
                FindOptions deleteOptions = new();
                deleteOptions.Where(Criteria.Equals(YdegresFields.CODCUV_CU, origin.Item1)).And(Criteria.Equals(YdegresFields.CODPRO_PR, origin.Item2));

                await manager.DeleteAllAsync(dal.Dal, deleteOptions);
            }
        }
    }
}
