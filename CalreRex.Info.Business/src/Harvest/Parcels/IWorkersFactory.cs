/*
 * Builds entity and parcel workers, each bound to a year given as a string.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Model.Harvest.Parcels;

namespace CalreRex.Info.Business.Harvest.Parcels
{
    public interface IWorkersFactory
    {
        IEntityWorker CreateEntitiesWorker(string year);

        IHarvestParcelWorker CreateParcelsWorker(string year);
    }
}
