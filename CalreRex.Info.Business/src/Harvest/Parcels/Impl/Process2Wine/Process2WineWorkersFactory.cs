/*
 * Creates Process2Wine entity and parcel workers that share one data access object; the year
 * argument is ignored and each call returns a new worker.
 */
using CalreRex.Data.Entities;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Process2Wine;

internal class Process2WineWorkersFactory(IDalApports dal) : IWorkersFactory
{
    private readonly IDalApports dal = dal;

    public IEntityWorker CreateEntitiesWorker(string year)
    {
        return new Process2WineEntityWorker(dal);
    }

    public IHarvestParcelWorker CreateParcelsWorker(string year)
    {
        return new Process2WineParcelsWorker(dal);
    }
}
