using Id.Cuverie.Model.Laboratory.Editions;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;

namespace Id.Cuverie.Services.Laboratory.Editions
{
    /// <summary>
    /// GetDocument returns an IActionResult so the body need not be JSON. FindDocuments may return
    /// null.
    /// </summary>
    public interface IPressCenterEditionServices : IService
    {
        Task<IList<PressCenterEditionInfo>> GetDocuments(string type, string year);
        Task<IActionResult> GetDocument(string identifiant);
        Task<IList<PressCenterEditionInfo>?> FindDocuments(PressCenterEditionFindModel pressCenterEditionFindModel);
    }
}
