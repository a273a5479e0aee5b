using Id.Common.Exceptions.Data;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Common;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Model.Sample;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using NLog;

namespace Id.Cuverie.Services.Sample
{
    public interface ISampleGroupServices : IService
    {
        Task<IList<SampleGroupInfo>> GetAll([FromQuery] bool details = false);
        Task<SampleGroupInfo> Get(string id, [FromQuery] bool details = false);
    }
}
