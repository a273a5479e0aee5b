using Id.Service.Base;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Model.Composition;
using Id.Cuverie.Info.Business.Composition;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Composition
{
    public interface IClassicCompositionServices : IService
    {
        Task<IList<ClassicCompositionInfo>> Find(ClassicCompositionFilter filter);
        Task<IList<ClassicCompositionInfo>> Aggregate(ClassicCompositionModel classicCompositionModel);
    }
}
