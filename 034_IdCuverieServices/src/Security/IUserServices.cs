using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Model;
using Id.Cuverie.Model.Security;
using Id.Common.Exceptions.Data;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using Id.Security.Base;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Id.Cuverie.Services.Security
{
    public interface IUserServices : IService
    {
        Task<UserInfo> Get(string id);
        Task<IList<UserInfo>> GetAll();
    }
}
