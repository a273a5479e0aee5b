using System.Collections.Generic;
using System.Threading.Tasks;
using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Composition;
using Id.Cuverie.Info.Business.Common;
using Id.Common.Query.Criteria;
using Id.Service.Base;
using Id.Common.Query;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Composition
{
    public interface IOenoCompositionServices : IService
    {
        Task<IList<OenoCompositionInfo>> FindOenoComposition(OenoCompositionFilterModel filter);
    }
}
