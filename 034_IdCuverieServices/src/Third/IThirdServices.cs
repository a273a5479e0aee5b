using Id.Common.Exceptions.Data;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Third;
using Id.Cuverie.Model.Third;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Third
{
    public interface IThirdServices : IService
    {
        Task<IList<ThirdInfo>> GetAll();
        Task<ThirdInfo> Get(string id);
    }
}
