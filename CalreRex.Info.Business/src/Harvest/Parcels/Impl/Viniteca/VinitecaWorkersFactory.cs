/*
 * Builds Viniteca workers for a given year, passing on the data access layer the factory received.
 * Each call returns a new worker instance.
 */
using CalreRex.Data.Entities;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca
{
    class VinitecaWorkersFactory : IWorkersFactory
    {
        readonly IDalApports dal;

        public VinitecaWorkersFactory(IDalApports dal)
        {
            this.dal = dal;
        }

        public IEntityWorker CreateEntitiesWorker(string year)
        {
            return new VinitecaEntityWorker(dal, year);
        }

        public IHarvestParcelWorker CreateParcelsWorker(string year)
        {
            return new VinitecaParcelsWorker(dal, year);
        }
    }
}
