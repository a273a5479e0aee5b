using CalreRex.Data.Entities;
using CalreRex.Info.Business.External.Viniteca;

namespace CalreRex.Info.Business.Harvest.Parcels.Impl.Viniteca
{
    /// <summary>
    /// Base of the Viniteca workers: the caller of the current user.
    /// </summary>
    internal abstract class AbstractVinitecaWorker(IDalApports dal)
    {
        protected readonly IDalApports dal = dal;

        protected virtual async Task<VinitecaApiCaller> CreateCaller()
        {
            return await new VinitecaApiCallerFactory(dal).CreateCaller();
        }
    }
}
