/*
 * Gathers the tank codes that a winery movement refers to. EndingHierarchyBrowser walks each
 * operation and hands its source and then its destination ending to the visitor, which adds each
 * non-empty tank code it meets. The visitor keeps its list across calls, so one instance serves
 * one movement, and GetResult is read after BrowseEndings has finished. Bottling endings add no
 * code, and null Tanks lists are treated as empty.
 */
using Id.Cuverie.Model.Movement.Winery;
using Id.Cuverie.Model.Movement.Winery.Tools;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Movement.Winery
{
    /// <summary>
    /// Visitor that lists every tank code an operation ending touches, each code once, in the order
    /// met.
    /// </summary>
    internal class WineTanksListVisitor : IOperationEndingVisitor
    {
        private readonly IList<string> result = new List<string>();

        public IList<string> GetResult()
        {
            return result;
        }

        public Task VisitSingleTank(SingleTankEndingInfo ending)
        {
            Collect(ending.Tank?.Tank);
            return Task.CompletedTask;
        }

        public Task VisitMultipleTanks(MultipleTanksEndingInfo ending)
        {
            foreach (var tank in ending.Tanks ?? [])
            {
                Collect(tank.Tank);
            }
            return Task.CompletedTask;
        }

        public Task VisitProduct(ProductEndingInfo ending)
        {
            Collect(ending.Tank);
            return Task.CompletedTask;
        }

        public Task VisitBottling(BottlingEndingInfo ending)
        {
            return Task.CompletedTask;
        }

        public Task VisitTanksWithoutVolume(MultipleTanksWithoutVolumeEndingInfo ending)
        {
            foreach (var tank in ending.Tanks ?? [])
            {
                Collect(tank.Tank);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Null and empty codes are dropped, and duplicates are skipped with a linear Contains, so
        /// a tank keeps the position where it was first seen. For example, sources A and B with
        /// destination A give [A, B].
        /// </summary>
        private void Collect(string tank)
        {
            if (!string.IsNullOrEmpty(tank) && !result.Contains(tank))
            {
                result.Add(tank);
            }
        }
    }

    /// <summary>
    /// Walks the origin then the destination of every operation of a movement.
    /// </summary>
    internal static class EndingHierarchyBrowser
    {
        public static async Task BrowseEndings(WineryMovementInfo movement, IOperationEndingVisitor visitor)
        {
            foreach (var operation in movement.Operations ?? [])
            {
                if (operation.Source != null)
                {
                    await operation.Source.Accept(visitor);
                }
                if (operation.Destination != null)
                {
                    await operation.Destination.Accept(visitor);
                }
            }
        }
    }
}
