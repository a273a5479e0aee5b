/*
 * Declares vehicle operations: a list, lookup by id, and create, update and delete keyed by code.
 */
using CalreRex.Info.Model.Base;
using Id.Service.Base;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CalreRex.Info.Service.Base
{
    public interface IVehicleServices : IService
    {
        /// <summary>
        /// withInactive defaults to true when a caller omits it.
        /// </summary>
        Task<IList<VehicleInfo>> GetAll(bool withInactive = true);
        Task<VehicleInfo> Get(string id);
        Task<VehicleInfo> Create(VehicleInfo vehicule);
        Task Update(string code, VehicleInfo vehicule);
        Task Delete(string code);
    }
}
