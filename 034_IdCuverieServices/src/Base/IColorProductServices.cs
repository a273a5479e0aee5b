using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Base;
using Id.Cuverie.Model.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Base
{
    public interface IColorProductServices : IService
    {
        Task<IList<ColorProductInfo>> GetAll();
        Task<ColorProductInfo> Get(string id);
    }
}
