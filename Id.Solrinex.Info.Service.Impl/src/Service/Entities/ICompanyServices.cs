using Id.Solrinex.Info.Model.Entities;

namespace Id.Solrinex.Info.Service.Entities
{
    /// <summary>
    /// Solrinex companies, read only.
    /// </summary>
    public interface ICompanyServices
    {
        Task<IList<CompanyInfo>> GetAll();
        Task<CompanyInfo> Get(string id);
    }
}
