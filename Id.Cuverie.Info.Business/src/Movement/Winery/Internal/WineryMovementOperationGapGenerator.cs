/*
 * Computes volume gaps, as losses or gains, for each operation of a winery movement and stores
 * them in the operation's Gaps list. The public GenerateGaps dispatches on operation type.
 * Transfers compare source and destination totals, bottling compares the source with the volume
 * from the bottling records, and liquid product additions compare the transferred volume with the
 * destination. Dry additions and on-tank operations get an empty list. A nonzero gap is placed on
 * the side that lost or gained it through ComputeGaps, which also writes each tank's
 * DifferenceVolume onto the ending objects.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Model.Movement;
using Id.Cuverie.Model.Movement.Winery;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Movement.Winery.Internal;

/// <summary>
/// Utility class generating WineryMovementOperationGapInfo informations for the specified operations
/// </summary>
internal class WineryMovementOperationGapGenerator
{
    private readonly IDalCuverie dal;

    public WineryMovementOperationGapGenerator(IDalCuverie dal)
    {
        this.dal = dal;
    }

    /// <summary>
    /// generates the gaps
    /// </summary>
    /// <param name="movement">the movement containing the operations</param> 
    public async Task GenerateGaps(WineryMovementInfo movement)
    {
        // A null operation list is treated as empty; each operation's Gaps is replaced, not
        // appended to.
        foreach(var operation in movement.Operations ?? [])
        {
            operation.Gaps = await GenerateGaps(operation);
        }
    }

    /// <summary>
    /// computes the operation gaps
    /// </summary>
    /// <param name="operation"></param>
    /// <returns>the gaps informations</returns>
    /// <exception cref="NotSupportedException"></exception>
    private async Task<IList<WineryMovementOperationGapInfo>> GenerateGaps(WineryMovementOperationInfo operation)
    {
        OperationType opType = operation.OperationObject.Type;

        // Any operation type outside the five listed throws NotSupportedException, which stops
        // generation for the remaining operations.
        return opType switch
        {
            OperationType.TankTransfer => GenerateTransferGaps(operation),
            OperationType.Bottling => await GenerateBottlingGaps(operation),
            OperationType.DryProductAddition => [],
            OperationType.LiquidProductAddition => GenerateProductAddingGaps(operation),
            OperationType.OnTank => [],

            _ => throw new NotSupportedException($"This operation {opType} cannot be used in winery movements"),
        };
    }

    /// <summary>
    /// generates a transfer gap
    /// </summary>
    /// <param name="operation">the transfer operation</param>
    private IList<WineryMovementOperationGapInfo> GenerateTransferGaps(WineryMovementOperationInfo operation)
    {
        var sourceV = operation.Source?.GetTotalVolume() ?? 0;
        var destV = operation.Destination?.GetTotalVolume() ?? 0;

        // A missing side, or a non-positive total on either side, yields no gap.
        if (sourceV <= 0 || destV <= 0)
        {
            return [];
        }

        // Example: source 10.00 and destination 9.85 give 0.15, recorded as a loss on the source
        // tanks; a larger destination puts the gain on the destination tanks; equal volumes give
        // an empty list.
        var gap = Math.Round(Math.Abs(sourceV - destV), 2);

        if(sourceV > destV)
        {
            return ComputeGaps(operation.Source, gap, sourceV, GapKind.Loss);
        }

        if(destV > sourceV)
        {
            return ComputeGaps(operation.Destination, gap, destV, GapKind.Gain);
        }

        return [];
    }

    /// <summary>
    /// computes product adding value
    /// </summary>
    /// <param name="operation"></param>
    private IList<WineryMovementOperationGapInfo> GenerateProductAddingGaps(WineryMovementOperationInfo operation)
    {
        var sourceEnding = operation.Source as ProductEndingInfo;
        var destV = operation.Destination.GetTotalVolume();

        // The source side uses the transferred volume of the product ending, while the destination
        // uses its total volume.
        if (sourceEnding.TransferedVolume <= 0 || destV <= 0)
        {
            return [];
        }

        // diff = initial value - final value
        IList<WineryMovementOperationGapInfo> gaps = new List<WineryMovementOperationGapInfo>();

        var diff = Math.Round(sourceEnding.TransferedVolume - destV, 2);

        // A loss is reported on the source's own tank and product without splitting, while a gain
        // is split over the destination tanks. Example: transferred 10.5 and destination 10.2 give
        // a loss of 0.3.
        if (diff > 0)
        {
            gaps.Add(new WineryMovementOperationGapInfo
            {
                GapVolume = diff,
                Kind = GapKind.Loss,
                Tank = sourceEnding.Tank,
                Product = sourceEnding.Product
            });
        }
        else if (diff < 0)
        {
            gaps = ComputeGaps(operation.Destination, -diff, destV, GapKind.Gain);
        }

        return gaps;
    }

    private async Task<IList<WineryMovementOperationGapInfo>> GenerateBottlingGaps(WineryMovementOperationInfo operation)
    {
        var sourceV = operation.Source.GetTotalVolume();
        var destV = await GetBottlingVolume(operation);

        var gap = Math.Round(Math.Abs(sourceV - destV), 2);

        // Only a loss is reported; when the bottled volume equals or exceeds the source, no gap is
        // produced.
        if(sourceV > destV)
        {
            return ComputeGaps(operation.Source, gap, sourceV, GapKind.Loss);
        }

        return [];
    }

    /// <summary>
    /// computes all bottling volume to be bottled
    /// </summary>
    /// <param name="operation">the bottling operation</param>
    /// <returns>value in hl</returns>
    /// <exception cref="ArgumentException"></exception>
    internal async Task<decimal> GetBottlingVolume(WineryMovementOperationInfo operation) 
    {
        var destination = operation.Destination as BottlingEndingInfo;

        if(destination == null)
        {
            throw new ArgumentException("Bottling operation but invalid destination type");
        }

        decimal volume = 0;

        var manager = BriroDor.Base.ManagerFactory.GetManager<IBottlingManager>();

        // Each bottling record is read by code, and its VOLUME_TA is multiplied by the number of
        // units; the sum is divided by 100 and rounded to 2 decimals. Example: 120 units of a
        // record with VOLUME_TA 0.75 give 90, returned as 0.90.
        foreach (var bottling in destination.Bottling)
        {
            var pk = new BottlingPk { Code = bottling.Bottling };
            var obj = await manager.GetByCode(dal.Dal, pk).GetObjectAsync();

            volume += bottling.Number * (decimal) obj.VOLUME_TA;
        }

        return Math.Round(volume / 100.0m, 2);
    }

    /// <summary>
    /// creates a gaps list for the provided ending
    /// if ending is multiple, gap will be computed depending on tank volumes
    /// </summary>
    /// <param name="ending">the ending operations</param>
    /// <param name="gap">the global gap</param>
    /// <param name="total">global volume for the ending</param>
    /// <param name="kind">the kind of gap</param>
    /// <returns></returns>
    /// <exception cref="NotSupportedException"></exception>
    private IList<WineryMovementOperationGapInfo> ComputeGaps(WineryMovementOperationEndingInfo ending, decimal gap, decimal total, GapKind kind)
    {
        // Single tank endings get the whole gap and multiple tank endings split it; any other
        // ending type throws.
        if(ending is SingleTankEndingInfo single)
        {
            return ComputeGapsOnSingleTank(single, gap, kind);
        }

        if(ending is MultipleTanksEndingInfo multiple)
        {
            return ComputeGapsOnMultipleTanks(multiple, gap, total, kind);
        }

        throw new NotSupportedException($"Gaps cannot be generated on {ending.GetType()}");
    }

    private IList<WineryMovementOperationGapInfo> ComputeGapsOnSingleTank(SingleTankEndingInfo singleTankEnding, decimal gap, GapKind kind)
    {
        // The gap is written onto the tank ending itself, so the ending object keeps it after the
        // call, even when no entry is added.
        singleTankEnding.Tank.DifferenceVolume = gap;
        IList<WineryMovementOperationGapInfo> gaps = [];

        if(singleTankEnding.Tank.DifferenceVolume > 0)
        {
            gaps.Add(new WineryMovementOperationGapInfo 
            {
                Kind = kind,
                GapVolume = gap,
                Tank = singleTankEnding.Tank.Tank,
                Product = singleTankEnding.Tank.Product
            });
        }

        return gaps;
    } 

    private IList<WineryMovementOperationGapInfo> ComputeGapsOnMultipleTanks(MultipleTanksEndingInfo multipleTanksEnding, decimal gap, decimal total, GapKind kind)
    {
        // The gap is split in proportion to each tank's transferred volume over total, rounded to
        // 2 decimals; remaining tracks what rounding left over.
        decimal remaining = gap;

        foreach (var tank in multipleTanksEnding.Tanks)
        {
            // Once remaining reaches 0 or below, later tanks are not assigned in this loop and
            // keep the DifferenceVolume they already had.
            if (remaining <= 0)
            {
                break;
            }

            tank.DifferenceVolume = Math.Round(gap * tank.TransferedVolume / total, 2);
            remaining -= tank.DifferenceVolume;
        }
        // The leftover is pushed onto tanks in list order. It is added to the first tank that
        // stays positive; otherwise that tank is zeroed and its share absorbed. Example: gap 1.00
        // over three tanks of 1 with total 3 gives 0.33 each and 0.01 left, so the first tank ends
        // at 0.34.
        if (remaining != 0)
        {
            foreach (var tank in multipleTanksEnding.Tanks)
            {
                if (tank.DifferenceVolume + remaining > 0)
                {
                    tank.DifferenceVolume += remaining;
                    remaining = 0;
                }
                else
                {
                    remaining += tank.DifferenceVolume;
                    tank.DifferenceVolume = 0;

                }
                if (remaining == 0)
                {
                    break;
                }
            }
        }

        var result = new List<WineryMovementOperationGapInfo>();

        // Only tanks with a positive share produce a gap entry.
        foreach (var tank in multipleTanksEnding.Tanks)
        {
            if (tank.DifferenceVolume > 0)
            {
                result.Add(new WineryMovementOperationGapInfo
                {
                    GapVolume = tank.DifferenceVolume,
                    Kind = kind,
                    Tank = tank.Tank,
                    Product = tank.Product
                });
            }
        }

        return result;
    }
}
