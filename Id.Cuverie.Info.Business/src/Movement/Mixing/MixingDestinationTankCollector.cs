/*
 * Visits operation endings and collects the destination tanks of single-tank and multiple-tank
 * endings, keyed by tank code, with a reserved volume of zero. Bottling, product and
 * without-volume endings add nothing. The same collector can visit several endings before Result
 * is read.
 */
using Id.Cuverie.Model.Movement.Winery.Tools;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Movement.Mixing
{
    internal class MixingDestinationTankCollector : IOperationEndingVisitor
    {
        public IList<MixingDestinationTank> Result
        {
            get
            {
                // Each read builds a new list from the dictionary values.
                return result.Values.ToList();
            }
        }

        private readonly IDictionary<string, MixingDestinationTank> result = new Dictionary<string, MixingDestinationTank>();

        public Task VisitBottling(Model.Movement.Winery.BottlingEndingInfo ending)
        {
            return Task.CompletedTask;
        }

        public Task VisitMultipleTanks(Model.Movement.Winery.MultipleTanksEndingInfo ending)
        {
            foreach (var tank in ending.Tanks)
            {
                Collect(tank);
            }
            return Task.CompletedTask;
        }

        public Task VisitProduct(Model.Movement.Winery.ProductEndingInfo ending)
        {
            return Task.CompletedTask;
        }

        public Task VisitSingleTank(Model.Movement.Winery.SingleTankEndingInfo ending)
        {
            Collect(ending.Tank);
            return Task.CompletedTask;
        }

        public Task VisitTanksWithoutVolume(Model.Movement.Winery.MultipleTanksWithoutVolumeEndingInfo ending)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The first ending seen for a tank code wins. Later ones with the same code are ignored,
        /// even when their transferred volume differs. Example: tank A with 50 and then A with 70
        /// yields one entry of 50.
        /// </summary>
        private void Collect(Model.Movement.Winery.TankEndingInfo tank)
        {
            if (!result.ContainsKey(tank.Tank))
            {
                var mixingDestinationTank = new MixingDestinationTank
                {
                    Tank = tank.Tank,
                    TransferedVolume = tank.TransferedVolume,
                    ReservedVolume = 0,
                    Product = tank.Product
                };
                result.Add(tank.Tank, mixingDestinationTank);
            }
        }
    }
}
