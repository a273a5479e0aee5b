using CalreRex.Data.Entities;
using CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca;

namespace CalreRex.Info.Business.Harvest.Parcels
{
    /// <summary>
    /// Gives the workers of the parcel interface: Viniteca.
    /// </summary>
    public class WorkersFactoryFactory(IDalApports dal)
    {
        public Task<IWorkersFactory> CreateFactory()
        {
            return Task.FromResult<IWorkersFactory>(new VinitecaWorkersFactory(dal));
        }
    }
}
