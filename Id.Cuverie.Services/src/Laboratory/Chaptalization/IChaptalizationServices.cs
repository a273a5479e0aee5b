using Id.Cuverie.Model.Laboratory.Chaptalization;
using Id.Service.Base;

namespace Id.Cuverie.Services.Laboratory.Chaptalization
{
    /// <summary>
    /// Only a partial update of a detail is exposed, addressed by movement number.
    /// </summary>
    public interface IChaptalizationServices : IService
    {
        Task PatchDetail(string movementNumber, ChaptalizationPatchModel chaptalizationPatchModel);
    }
}
