using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Marc;
using Id.Cuverie.Model.Common;
using Id.Cuverie.Model.Marc;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Marc
{
    public interface ISplitTypeServices : IService
    {
        Task<IList<SplitTypeInfo>> GetAll();
        Task<IList<SplitTypeInfo>> GetAllWithFilter(SplitTypeFilterModel filter);
        Task<SplitTypeInfo> Get(string id);
    }
}
