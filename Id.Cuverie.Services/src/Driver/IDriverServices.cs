using Id.Cuverie.Model.Driver;
using Id.Service.Base;
using System.Collections.Generic;

namespace Id.Cuverie.Services.Driver
{
    public interface IDriverServices : IService
    {
        /// <summary>
        /// Same read-only shape as the cistern event contract: all, filtered, and one by id.
        /// </summary>
        Task<IList<DriverInfo>> GetAll();
        Task<IList<DriverInfo>> GetAllWithFilter(DriverFilterModel filter);
        Task<DriverInfo> Get(string id);
    }
}
