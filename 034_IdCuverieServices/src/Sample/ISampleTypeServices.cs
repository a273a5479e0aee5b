using Id.Common.Exceptions.Data;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Sample;
using Id.Cuverie.Model.Sample;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using NLog;

namespace Id.Cuverie.Services.Sample
{
    public interface ISampleTypeServices : IService
    {
        Task<SampleTypeInfo> Get(string id);
        Task<IList<SampleTypeInfo>> GetAll();
    }
}
