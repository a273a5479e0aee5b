using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Marc;
using Id.Cuverie.Model.Marc;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Marc
{
    public interface ISplittingServices : IService
    {
        Task<IList<SplittingInfo>> GetAll(bool details = false);
        Task<SplittingInfo> Get(string id, bool details = false);
    }
}
