using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Site
{
    /// <summary>
    /// Contrat applicatif pour les sites ("site").
    /// </summary>
    public interface ISiteManager : IManager<site, uint>
    {
        /// <summary>
        /// Returns a SiteDetail view rather than the site entity; siteId is passed as a string.
        /// </summary>
        Task<SiteDetail> GetSiteDetail(ILanteNiaDal dal, string siteId);
    }
}
