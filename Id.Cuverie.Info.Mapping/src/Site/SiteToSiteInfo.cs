/*
 * Copies the code and label of a site row into a new SiteInfo, with no conversion and without
 * reading the mapping context.
 */
using Id.Common.Mapping;
using Id.Cuverie.Data.Entities.Model;
using Id.Cuverie.Model.Site;

namespace Id.Cuverie.Info.Mapping.Site
{
    /// <summary>site -> SiteInfo.</summary>
    public class SiteToSiteInfo : AbstractGenericMapper<site, SiteInfo>
    {
        protected override SiteInfo DoTransformation(site source, IMappingContext context)
        {
            return new SiteInfo
            {
                Code = source.CODSIT_SE,
                Libelle = source.LIBSIT_SE
            };
        }
    }
}
