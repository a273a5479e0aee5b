using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Model.Driver;
using Id.Common.Exceptions.Data;
using BriroDor.Sql;
using Id.Cuverie.Model.Common;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using Id.Security.Base;
using Id.Common.Query.Criteria;
using Id.Common.Query;

namespace Id.Cuverie.Services.Driver
{
    public interface IDriverServices : IService
    {
        Task<IList<DriverInfo>> GetAll();
        Task<IList<DriverInfo>> GetAllWithFilter(DriverFilterModel filter);
        Task<DriverInfo> Get(string id);
    }
}
