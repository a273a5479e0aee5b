using Id.Cuverie.Data.Entities;
using Id.Cuverie.Info.Business.Laboratory.Chaptalization;
using Id.Cuverie.Model.Laboratory.Chaptalization;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using Swashbuckle.AspNetCore.Annotations;

namespace Id.Cuverie.Services.Laboratory.Chaptalization
{
    public interface IChaptalizationServices : IService
    {
        Task PatchDetail(string movementNumber, ChaptalizationPatchModel chaptalizationPatchModel);
    }
}
