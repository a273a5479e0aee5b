/*
 * Builds a new gateway caller on every CreateAsync call, with no caching. Each caller is
 * initialized with a delegate that loads the gateway parameters for the data layer's tenant, so
 * the Api_Key header has a source before the caller is returned.
 */
using CalreRex.Data.Entities;
using CalreRex.Info.Business.Parameters;
using Id.Common.Factory;
using BriroDor.Base;
using System.Threading.Tasks;

namespace CalreRex.Info.Business.External.Gateway
{
    public class GatewayApiCallerFactory : IAsyncFactory<GatewayApiCaller>
    {
        private readonly IDalApports dal;

        public GatewayApiCallerFactory(IDalApports dal)
        {
            this.dal = dal;
        }

        public async Task<GatewayApiCaller?> CreateAsync()
        {
            var caller = new GatewayApiCaller();
            await caller.Initialize(async () => await ParametersHandler.GetInstance(dal.Tenant).GetGatewayParameters());
            return caller;
        }
    }
}
