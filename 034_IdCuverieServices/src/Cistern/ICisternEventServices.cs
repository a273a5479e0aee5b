using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Info.Business.Cistern;
using Id.Cuverie.Model.Cistern;
using Id.Cuverie.Model.Common;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Cistern
{
    public interface ICisternEventServices : IService
    {
        Task<IList<CisternEventInfo>> GetAll();
        Task<IList<CisternEventInfo>> GetAllWithFilter(CisternEventFilterModel filter);
        Task<CisternEventInfo> Get(string id);
    }
}
