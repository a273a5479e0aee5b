/*
 * Holds an optional site and tiers together. Either one may stay null.
 */
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Site
{
    public class SiteDetail
    {
        public site? Site { get; set; } = null;
        public tiers? Tiers { get; set; } = null;
    }
}
