using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Cistern;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Cistern;
using Id.Cuverie.Info.Business.Security;
using Id.Cuverie.Model.Cistern;
using Id.Cuverie.Model.Common;
using BriroDor.Base;
using Id.Security.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace Id.Cuverie.Services.Cistern
{
    public interface ICisternServices : IService
    {
        Task<IList<CisternInfo>> GetAll([FromQuery] bool abaques=false);
        Task<IList<CisternInfo>> GetAllWithFilter(CisternFilterModel filter, [FromQuery] bool abaques = false);
        Task<CisternInfo> Get(string id,[FromQuery] bool abaques = false);
    }
}
