/*
 * Visits operation endings and collects, keyed by tank code, the origin tanks from single-tank and
 * multiple-tank endings that MixingHelper reports as in mixing. For a tank seen for the first
 * time, it loads the tank record and its production volume to work out how much of the transfer
 * exceeds the tank's free room. For a tank seen again, it only adjusts the final volume. Other
 * ending kinds are ignored.
 */
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Tank;
using Id.Cuverie.Model.Movement.Winery.Tools;
using BriroDor.Base;
using Id.Service.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Id.Cuverie.Info.Business.Movement.Mixing
{
    internal class MixingOriginTankCollector : IOperationEndingVisitor
    {
        public IList<MixingOriginTank> Result
        {
            get
            {
                return result.Values.ToList();
            }
        }

        private readonly IDictionary<string, MixingOriginTank> result = new Dictionary<string, MixingOriginTank>();

        private readonly IDalCuverie dal;

        private readonly MixingHelper helper;

        public MixingOriginTankCollector(IDalCuverie dal)
        {
            this.dal = dal;
            helper = new MixingHelper(dal);
        }

        public Task VisitBottling(Model.Movement.Winery.BottlingEndingInfo ending)
        {
            return Task.CompletedTask;
        }

        public async Task VisitMultipleTanks(Model.Movement.Winery.MultipleTanksEndingInfo ending)
        {
            foreach (var single in ending.Tanks)
            {
                // Tanks are collected one at a time, so each Collect finishes its check-then-add
                // on the dictionary before the next one starts.
                await Collect(single);
            }
        }

        public Task VisitProduct(Model.Movement.Winery.ProductEndingInfo ending)
        {
            return Task.CompletedTask;
        }

        public async Task VisitSingleTank(Model.Movement.Winery.SingleTankEndingInfo ending)
        {
            await Collect(ending.Tank);
        }

        public Task VisitTanksWithoutVolume(Model.Movement.Winery.MultipleTanksWithoutVolumeEndingInfo ending)
        {
            return Task.CompletedTask;
        }

        private async Task Collect(Model.Movement.Winery.TankEndingInfo tank)
        {
            // Tanks that are not in mixing are left out entirely.
            if (await helper.IsInMixing(tank.Tank))
            {
                if (result.TryGetValue(tank.Tank, out var resultTank))
                {
                    // For a repeated tank, the final volume is the larger of this transfer and the
                    // TransferedVolume stored when the tank was first seen. That stored value is
                    // never updated.
                    resultTank.FinalVolume = Math.Max(tank.TransferedVolume, resultTank.TransferedVolume);
                }
                else
                {
                    var manager = BriroDor.Base.ManagerFactory.GetManager<Data.Entities.Manager.Tank.ITankManager>();
                    var tankObject = await manager.GetByCode(dal.Dal, new TankPk { Code = tank.Tank }).GetObjectAsync();
                    // The tank's production volume is stored as its reserved volume.
                    var reservedVolume = await helper.GetProductionVolume(tank.Tank);
                    // DestinationReservedVolume is the part of the transfer beyond VOLUME_CU minus
                    // the reserved volume, floored at zero. Example: with VOLUME_CU 100 and
                    // reserved 30, a transfer of 80 gives 80 − 70 = 10, and a transfer of 50 gives
                    // −20, so 0.
                    var mixingOriginTank = new MixingOriginTank
                    {
                        Tank = tank.Tank,
                        TankObject = tankObject,
                        ReservedVolume = reservedVolume,
                        TransferedVolume = tank.TransferedVolume,
                        DestinationReservedVolume = Math.Max(tank.TransferedVolume - ((decimal)tankObject.VOLUME_CU - reservedVolume), 0),
                        FinalVolume = tank.TransferedVolume
                    };
                    result.Add(tank.Tank, mixingOriginTank);
                }
            }
        }
    }
}
