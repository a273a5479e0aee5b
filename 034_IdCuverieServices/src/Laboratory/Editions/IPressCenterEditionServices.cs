using Id.Cuverie.Data.Entities;
using Id.Cuverie.Data.Entities.Manager.Editions;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Info.Business.Laboratory.Editions;
using Id.Cuverie.Model.Laboratory.Editions;
using Id.Common.Mapping;
using Id.Common.Query;
using Id.Common.Query.Criteria;
using BriroDor.Base;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Laboratory.Editions
{
    public interface IPressCenterEditionServices : IService
    {
        Task<IList<PressCenterEditionInfo>> GetDocuments(string type, string year);
        Task<IActionResult> GetDocument(string identifiant);
        Task<IList<PressCenterEditionInfo>?> FindDocuments(PressCenterEditionFindModel pressCenterEditionFindModel);
    }
}
