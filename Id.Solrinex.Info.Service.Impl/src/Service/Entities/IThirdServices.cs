using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Service.Entities
{
    /// <summary>
    /// Solrinex thirds: reading, and updates queued or applied at once.
    /// </summary>
    public interface IThirdServices
    {
        Task<FullThirdInfo> Get(string id, bool details = false);
        Task<IList<FullThirdInfo>> GetAll(bool details = false);
        Task Submit(ThirdPatch tiers);
        Task<FullThirdInfo> SubmitDirect(ThirdPatch tiers);
    }
}
